/*
 * Lets a core-context entity carry an object to be told when a window is initialized.
 */
using Entitas;
using Zalvevex.Common.GUI;

namespace Zalvevex
{
    public interface IWindowInitializedListener
    {
        void OnWindowInitialized(Window window);
    }

    [Core]
    public class WindowInitializedListenerComponent : IComponent
    {
        public IWindowInitializedListener instance;
    }
}
