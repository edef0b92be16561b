/*
 * Animates the 3D gacha reveal with DOTween: PlayFall drops the chest from fallHeight above its
 * rest height, and PlayOpen shrinks the chest away while a model of the drawn skin grows in, using
 * the material for its unlocked level. Both first destroy any previous skin model, so a new one
 * never stacks on an old one.
 */
using DG.Tweening;
using Zalvevex.Inventory.Skins;
using UnityEngine;
using Zenject;

namespace Zalvevex.Gacha.Ui
{
    /// <summary>
    /// The 3D scene behind the gacha window: a chest falls in, and opening it swaps the chest for
    /// the model of the drawn skin at its unlocked level.
    /// </summary>
    public class UIGachaRenderer : MonoBehaviour
    {
        public Transform chest;
        public Transform skinHolder;
        public float fallHeight = 5f;
        public float fallDuration = 0.5f;
        public float openDuration = 0.3f;

        [Inject] private readonly SkinsService _skinsService;
        private float _chestRestY;
        private GameObject _skinModel;

        private void Awake()
        {
            // The rest height is read once from the scene layout, so every fall ends at that
            // height.
            _chestRestY = chest.localPosition.y;
        }

        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }

        public void PlayFall()
        {
            ClearSkinModel();
            chest.gameObject.SetActive(true);
            // Scale is reset because PlayOpen shrinks the chest to zero and then hides it.
            chest.localScale = Vector3.one;
            var position = chest.localPosition;
            chest.localPosition = new Vector3(position.x, _chestRestY + fallHeight, position.z);
            chest.DOLocalMoveY(_chestRestY, fallDuration).SetEase(Ease.InQuad);
        }

        public void PlayOpen(PlayerSkin skin)
        {
            ClearSkinModel();
            chest.DOScale(0f, openDuration).SetEase(Ease.InBack).OnComplete(() => chest.gameObject.SetActive(false));

            _skinModel = Instantiate(skin.prefab, skinHolder);
            var material = _skinsService.GetSkinLevelMaterial(skin, _skinsService.GetUnlockedSkinLevel(skin));
            foreach (var meshRenderer in _skinModel.GetComponentsInChildren<SkinnedMeshRenderer>(true))
            {
                meshRenderer.material = material;
            }

            _skinModel.transform.localScale = Vector3.zero;
            // The delay equals openDuration, so the skin starts growing once the chest has shrunk;
            // at 0.3 both steps together take 0.6 seconds.
            _skinModel.transform.DOScale(1f, openDuration).SetDelay(openDuration).SetEase(Ease.OutBack);
        }

        private void ClearSkinModel()
        {
            if (_skinModel != null)
            {
                Destroy(_skinModel);
                _skinModel = null;
            }
        }
    }
}
