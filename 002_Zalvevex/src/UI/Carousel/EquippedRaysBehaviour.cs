/*
 * Fades a rays sprite in when the selected carousel element is equipped, and out when it is not. A
 * skin counts as equipped according to SkinsService, and a biome when BiomeService reports it as
 * the starting biome. The behaviour listens for biome changes through its own meta listener
 * entity, which lets it update the rays for the current selection, and it destroys that entity in
 * OnDestroy.
 */
using DG.Tweening;
using Zalvevex.Board;
using Zalvevex.Inventory.Skins;
using UnityEngine;

namespace Zalvevex.UI.Carousel
{
    public class EquippedRaysBehaviour : SwiperElementSelectedBehaviour<CarouselElement>,IBiomeChangedListener
    {
        private SpriteRenderer _rays;
        private GameObject _raysGo;
        [Zenject.Inject] private readonly Contexts _contexts;
        [Zenject.Inject] private readonly SkinsService _skinService;
        [Zenject.Inject] private readonly BiomeService _biomeService;
        private DG.Tweening.Tweener _tween;
        private MetaEntity _listenerEntity;
        
        protected override void Awake()
        {
            base.Awake();
            // The first SpriteRenderer in this object or its children is used as the rays.
            _rays = GetComponentInChildren<SpriteRenderer>();
            _raysGo = _rays.gameObject;
            
            _listenerEntity = _contexts.meta.CreateEntity();
            _listenerEntity.AddBiomeChangedListener(this);
        }

        private void OnDestroy()
        {
            _listenerEntity.Destroy();
        }

        protected override void Refresh(CarouselElement selected)
        {
            bool isEquipped = false;
            float newAlpha = 0;
            if (selected.DataCache is PlayerSkin)
            {
                isEquipped = _skinService.IsEquiped(selected.DataCache as PlayerSkin);
            }
            else if (selected.DataCache is Biome)
            {
                isEquipped = _biomeService.IsStartingBiome(selected.DataCache as Biome);
            }
            // Data that is neither a skin nor a biome leaves isEquipped false, so the rays fade
            // out.
            newAlpha = isEquipped ? 1:0;
            _rays.DOFade(newAlpha, 0.25f).SetEase(Ease.InOutSine);
        }

        public void OnBiomeChanged(Biome biome)
        {
            // No element may have been selected yet, so the null check skips the refresh until one
            // has.
            if (_selected != null)
            {
                Refresh(_selected);
            }
        }
    }
}
