/*
 * Shows one perk config as a row in a scrolled list. SetData hands the config to the base list
 * element and then calls Refresh, which puts the perk sprite in the image and the config's string
 * form in the text.
 */
using TMPro;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zalvevex.Effect.Perk;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
    public class BasicPerkElement : ScrolledListElement<PerkConfig>
    {
        public TextMeshProUGUI perkValue;
        public Image image;
        private LocalizationService _localization;

        [Inject]
        private void Init(LocalizationService localization)
        {
            _localization = localization;
        }

        public override void SetData(PerkConfig data, Transform parentTransform)
        {
            base.SetData(data, parentTransform);
            // Refresh reads DataCache, so it runs only after base.SetData has stored the new
            // config.
            Refresh();
        }

        public virtual void Refresh()
        {
            image.sprite = DataCache.perkSprite;
            perkValue.text = DataCache.ToString();
        }
    }
}
