/*
 * Wraps the single in-app item refresh system as its own feature.
 */
using Zenject;

namespace Zalvevex.Purchases {
    public class InAppSystem : InjectableFeature {
        public InAppSystem(Contexts contexts) {
            Add(new RefreshInAppItemSystem(contexts));
        }
    }
}
