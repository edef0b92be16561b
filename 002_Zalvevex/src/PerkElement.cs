/*
 * A perk row with two faces, a basic one and a detail one, held in separate canvas groups. Refresh
 * fills both faces with localized text and shows the basic face, and ChangeData cross-fades
 * between the two faces over 0.2 seconds. Injection sets the alphas so the basic face is showing
 * at the start.
 */
using TMPro;
using Zalvevex.Common;
using DG.Tweening;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class PerkElement : BasicPerkElement
    {
        private const string DETAIL = "detail_";
        public TextMeshProUGUI perkName;
        public TextMeshProUGUI perkDetail;
        public CanvasGroup basic;
        public CanvasGroup detail;

        private LocalizationService _localization;

        [Inject]
        private void Init(LocalizationService localization)
        {
            _localization = localization;
            SetBasicData();
        }

        public override void Refresh()
        {
            base.Refresh();
            basic.alpha = 0;
            detail.alpha = 0;
            perkName.text = _localization.GetLocalizedText(DataCache.perkName);
            // The detail text key is "detail_" followed by the perk name; the localized string is
            // a format string whose {0} is filled with the perk's value.
            perkDetail.text = string.Format(_localization.GetLocalizedText(DETAIL + DataCache.perkName), DataCache.GetValue());
            // Both alphas are set to 0 first, so after Refresh only the basic face shows, even if
            // the detail face was showing before.
            basic.alpha = 1;
        }

        public void ChangeData()
        {
            float pastBasicAlpha = basic.alpha;
            float pastDetailAlpha = detail.alpha;
            // Each group fades to the other's current alpha, which swaps them; a call made in the
            // middle of a fade swaps whatever partial values the groups have at that moment.
            basic.DOFade(pastDetailAlpha, 0.2f);
            detail.DOFade(pastBasicAlpha, 0.2f);
        }

        private void SetBasicData()
        {
            basic.alpha = 1;
            detail.alpha = 0;
        }
    }
}
