using System;

namespace Zalvevex.RateUs
{
    public interface IRateUsPopup
    {
        /// <summary>
        /// Asks for a rating and calls onComplete once the player has answered.
        /// </summary>
        void Show(Action onComplete);
    }
}
