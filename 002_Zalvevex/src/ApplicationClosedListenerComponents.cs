/*
 * Lets a meta-context entity carry an object to be told when the application closes.
 */
using Entitas;

namespace Zalvevex
{
    public interface IApplicationClosedListener
    {
        void OnApplicationClosed();
    }

    [Meta]
    public class ApplicationClosedListenerComponent : IComponent
    {
        public IApplicationClosedListener instance;
    }
}
