/*
 * Fills a skin info panel from SkinsService: Init sets the localized name and description, the
 * rarity text and background, and the new-skin marker.
 */
using Zalvevex.Inventory.Skins;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Gacha.Ui
{
    /// <summary>
    /// Name, rarity and description of a drawn skin, with a marker when it is new.
    /// </summary>
    public class SkinInfoBehaviour : MonoBehaviour
    {
        public TextMeshProUGUI nameLabel;
        public TextMeshProUGUI rarityLabel;
        public TextMeshProUGUI descriptionLabel;
        public Image rarityBackground;
        public GameObject newIndicator;

        [Inject] private readonly SkinsService _skinsService;

        public void Init(PlayerSkin skin, bool isNew)
        {
            nameLabel.text = _skinsService.GetLocalizedSkinName(skin);
            descriptionLabel.text = _skinsService.GetLocalizedDescription(skin);
            var rarity = _skinsService.GetRarityMap(skin);
            // Without a rarity map the label is set to empty, so it does not keep a previous
            // skin's rarity.
            rarityLabel.text = rarity != null ? _skinsService.GetLocalizedRarity(rarity) : string.Empty;
            // The background image is optional, and with no rarity it keeps its current sprite.
            if (rarityBackground != null && rarity != null)
            {
                rarityBackground.sprite = rarity.bgSprite;
            }

            newIndicator.SetActive(isNew);
        }
    }
}
