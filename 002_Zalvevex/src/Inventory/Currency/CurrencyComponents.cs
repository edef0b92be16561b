/*
 * Meta components for the coin balance, its multiplier and each balance change, plus listener and
 * view interfaces. The balance is a unique SecureInt, so only one entity can hold it, and views
 * get both values along with an animation request.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Zalvevex.Common;

namespace Zalvevex.Inventory.Currency
{
    [Meta]
    public class CoinsMultiplierComponent : IComponent
    {
        public float value;
    }

    [Meta]
    public class CurrencyChangedComponent : IComponent
    {
        public int fromValue;
        public int toValue;
    }

    [Meta]
    public class CurrencyChangedListenerComponent : IComponent
    {
        public ICurrencyChangedListener listener;
    }

    [Meta, Unique]
    public class CurrencyComponent : IComponent
    {
        public SecureInt value;
    }

    [Core]
    public class CurrencyViewComponent : IComponent
    {
        public ICurrencyView instance;
    }

    public interface ICurrencyChangedListener
    {
        void OnCurrencyChanged(int fromValue, int toValue);
    }

    public interface ICurrencyView
    {
        void UpdateView(int fromValue, int toValue, AnimateCurrencyGainedService.AnimateRequest request);
    }
}
