/*
 * Shows one player skin in the carousel. CreateObject instantiates the skin's prefab under the
 * element and caches its Animator and skinned mesh renderers. Refresh then paints those renderers
 * with the matching material and shader. Entities registered at injection and destroyed in
 * OnDestroy deliver skin updates through UpdateView, which reacts only to this element's own skin,
 * and ChangeSkin, which reacts to any. Both end in Refresh.
 */
using Zalvevex.Inventory.Skins;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.UI.Carousel
{
    public class SkinCarouselElement : CarouselElement, ISkinView, Player.ISkinView
    {
        Contexts _contexts;

        ObjectPoolService _poolService;
        SkinsService _skinsService;

        SkinnedMeshRenderer[] _goSkinnedMeshRenderers;

        Animator _skinAnimator;

        UiEntity _uiSkinViewEntity;
        CoreEntity _coreSkinViewEntity;

        [Inject]
        void Init(Contexts contexts, ObjectPoolService poolService, SkinsService skinsService)
        {
            _contexts = contexts;
            _poolService = poolService;
            _skinsService = skinsService;

            // Registered in both the ui and core contexts so skin updates from either one reach
            // this view, until OnDestroy.
            _uiSkinViewEntity = _contexts.ui.CreateEntity();
            _uiSkinViewEntity.AddSkinView(this);
            _coreSkinViewEntity = _contexts.core.CreateEntity();
            _coreSkinViewEntity.AddSkinView(this);
        }

        void OnDestroy()
        {
            _uiSkinViewEntity.Destroy();
            _coreSkinViewEntity.Destroy();
        }

        void OnEnable()
        {
            if (_skinAnimator != null)
            {
                var item = DataCache as PlayerSkin;
                // Re-enabling restores the skin's idle animation. If DataCache is not a
                // PlayerSkin, the cast yields null and reading idleId throws.
                _skinAnimator.SetInteger(AnimationKey.IdleId, item.idleId);
            }
        }

        public void UpdateView(PlayerSkin skin)
        {
            if (DataCache == null) return;
            // Unity object equality, so only the element showing that exact skin asset refreshes.
            if (DataCache as PlayerSkin == skin)
            {
                Refresh();
            }
        }

        protected override void Refresh()
        {
            // Before CreateObject has run there are no cached renderers, so Refresh does nothing.
            if (_goSkinnedMeshRenderers == null || _goSkinnedMeshRenderers.Length == 0)
            {
                return;
            }
            var item = DataCache as PlayerSkin;
            var equippedSkin = _contexts.core.playerEntity.currentEquippedSkin;
            // The equipped skin shows its current level's material; every other skin shows level
            // 1. With the equipped skin at level 3, it gets the level-3 material and its
            // neighbours get level 1.
            var material = equippedSkin.value == item ? _skinsService.GetSkinLevelMaterial(equippedSkin.value, equippedSkin.level) : _skinsService.GetSkinLevelMaterial(item, 1);
            foreach (var skinnedMeshRenderer in _goSkinnedMeshRenderers)
            {
                skinnedMeshRenderer.material = material;
            }

            var isUnlocked = _skinsService.IsUnlocked(item);
            foreach (var skinnedMeshRenderer in _goSkinnedMeshRenderers)
            {
                // Locked skins switch to the grayscale shader and get grayscaleIntensity in _GSF.
                // Unlocked ones get the normal shader.
                skinnedMeshRenderer.material.shader = isUnlocked ? normalShader : grayScaleShader;
                if (!isUnlocked)
                {
                    skinnedMeshRenderer.material.SetFloat("_GSF", grayscaleIntensity);
                }
            }
        }

        protected override void CreateObject(ScriptableObject data)
        {
            var item = DataCache as PlayerSkin;
            // Spawned at _zero with the configured rotation. SetParent with worldPositionStays
            // false makes both local to _transform, and the renderer search includes inactive
            // children.
            var go = Object.Instantiate(item.prefab, _zero, Quaternion.Euler(rotation));
            go.transform.SetParent(_transform, false);
            _skinAnimator = go.GetComponentInChildren<Animator>(true);
            _goSkinnedMeshRenderers = go.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        }
        /// <summary>
        /// Ignores its arguments, because Refresh reads the equipped skin and level from the core
        /// context itself.
        /// </summary>
        public void ChangeSkin(PlayerSkin skin, int skinLevel)
        {
            Refresh();
        }
    }
}
