/*
 * Trap contract to enable, disable or alert, and projectile contract started with a direction and
 * a velocity.
 */
namespace Zalvevex.Traps
{
    using UnityEngine;

    public interface ITrapBehaviour
    {
        void Enable();
        void Disable();
        void Alert();
    }

    public interface IProjectileBehaviour
    {
        void StartProjectile(Vector3 direction, float velocity);
    }
}
