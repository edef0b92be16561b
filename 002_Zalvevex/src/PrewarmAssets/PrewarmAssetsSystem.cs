/*
 * Groups the prewarm-asset request and handling systems into one feature and passes each one the
 * shared contexts.
 */
using Zalvevex.Common.PrewarmAssets;

namespace Zalvevex.PrewarmAssets
{
    public class PrewarmAssetsSystem : InjectableFeature
    {
        public PrewarmAssetsSystem(Contexts contexts)
        {
            Add(new RequestPrewarmAssetsSystem(contexts));
            Add(new HandlePrewarmAssetsSystem(contexts));
        }
    }
}
