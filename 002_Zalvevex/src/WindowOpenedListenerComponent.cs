/*
 * Lets a core-context entity carry an object to be told when windows open or close.
 */
using Entitas;
using Zalvevex.Common.GUI;

namespace Zalvevex
{
    [Core]
    public class WindowOpenedListenerComponent : IComponent
    {
        public IWindowOpenedListener instance;
    }
}
