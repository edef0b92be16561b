/*
 * Lets a meta-context entity carry an object to be told when NetworkService reports a change in
 * connectivity.
 */
using Entitas;

namespace Zalvevex
{
    public interface INetworkStatusChangedListener
    {
        void OnNetworkStatusChanged(bool isConnected);
    }

    [Meta]
    public class NetworkStatusChangedListenerComponent : IComponent
    {
        public INetworkStatusChangedListener instance;
    }
}
