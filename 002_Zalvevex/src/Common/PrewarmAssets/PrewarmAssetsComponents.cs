/*
 * A unique Entitas request component with no data; having it is the request.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Common.PrewarmAssets
{
    [Requests, Unique]
    public class PrewarmAssetsRequestComponent : IComponent
    {
    }
}
