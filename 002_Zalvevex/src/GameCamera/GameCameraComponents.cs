/*
 * A Core component with no fields, so it only marks an entity.
 */
using Entitas;

namespace Zalvevex.GameCamera
{
    [Core]
    public class CameraTargetComponent : IComponent
    {
    }
}
