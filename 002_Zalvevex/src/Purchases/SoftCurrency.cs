using System;
using Zalvevex.Common;
using Zalvevex.Inventory.Currency;
using UnityEngine;
using Zenject;

namespace Zalvevex.Purchases
{
    /// <summary>
    /// Coins held in the meta context. Paying checks the balance, deducts the amount and requests a
    /// save.
    /// </summary>
    [CreateAssetMenu(menuName = "Purchases/Soft Currency")]
    public class SoftCurrency : Currency
    {
        [Inject] private readonly Contexts _contexts;
        [Inject] private readonly CurrencyService _currencyService;
        [Inject] private readonly Common.GUI.ModalService _modalService;
        [Inject] private readonly LocalizationService _localizationService;

        public override bool ValidateOwnedCurrencyAmount(int neededValue)
        {
            // The balance is truncated to int before the comparison.
            return (int) _contexts.meta.currencyEntity.currency.value >= neededValue;
        }

        public override void TryToPay(int value, Action successCallback, Action failedCallback)
        {
            if (!ValidateOwnedCurrencyAmount(value))
            {
                _modalService.ShowModal(new Common.GUI.ModalWindowParams()
                    .SetHeader(_localizationService.GetLocalizedText("NO_CURRENCY"))
                    .SetContent(_localizationService.GetLocalizedText("NOT_ENOUGH_CURRENCY"))
                    .SetButtons(new[]
                    {
                        new Common.GUI.ButtonSetUp(_localizationService.GetLocalizedText("Ok"))
                    }));

                // On a shortage the modal is shown and failure is reported, and nothing is
                // deducted.
                if (failedCallback != null)
                {
                    failedCallback();
                }
            }
            else
            {
                // Deducted before the success callback runs. The save request is raised after the
                // callback returns.
                _currencyService.AddCurrency(-value);

                if (successCallback != null)
                {
                    successCallback();
                }

                _contexts.meta.flagSaveRequest = true;
            }
        }

        public override void AddCurrency(int value, Action addCallback = null)
        {
            _currencyService.AddCurrency(value);
            
            if (addCallback != null)
            {
                addCallback();
            }
        }

        public override string GetValueFormat()
        {
            return "{0}<sprite name=coin>";
        }
    }
}
