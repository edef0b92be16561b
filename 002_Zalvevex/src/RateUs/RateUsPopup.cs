/*
 * Builds a modal from localized texts whose two buttons both end in the caller's onComplete; only
 * the rate button first flags the rating in the meta context and opens a store page.
 */
using System;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using UnityEngine;
using Zenject;

namespace Zalvevex.RateUs
{
    /// <summary>
    /// Asks for a rating in a modal. "Rate" opens the game's store page and remembers that the
    /// player rated; "Later" only closes. Either answer completes the prompt.
    /// </summary>
    public class RateUsPopup : IRateUsPopup
    {
        [Inject] private readonly Contexts _contexts;
        [Inject] private readonly ModalService _modalService;
        [Inject] private readonly LocalizationService _localizationService;
        [Inject] private readonly RateUsConfig _rateUsConfig;

        public void Show(Action onComplete)
        {
            _modalService.ShowModal(new ModalWindowParams()
                .SetHeader(_localizationService.GetLocalizedText("rate_us_header"))
                .SetContent(_localizationService.GetLocalizedText("rate_us_content"))
                .SetCloseEnable(false)
                .SetButtons(new[]
                {
                    new ButtonSetUp(_localizationService.GetLocalizedText("rate_us_rate"), () => Rate(onComplete)),
                    new ButtonSetUp(_localizationService.GetLocalizedText("rate_us_later"), onComplete)
                }));
        }

        private void Rate(Action onComplete)
        {
            // Replaces the flag on the existing unique entity rather than creating one, so that
            // entity must already exist.
            _contexts.meta.hasRatedUsEntity.ReplaceHasRatedUs(true);
            Application.OpenURL(Application.platform == RuntimePlatform.IPhonePlayer
                ? _rateUsConfig.iosStoreUrl
                : "market://details?id=" + Application.identifier);
            onComplete();
        }
    }
}
