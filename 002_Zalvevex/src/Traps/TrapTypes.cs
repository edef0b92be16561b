using UnityEngine;

namespace Zalvevex.Traps
{
    /// <summary>
    /// View of a shooter trap; graphics is the part turned to face where it shoots.
    /// </summary>
    public class CycleShooterBehaviour : MonoBehaviour
    {
        public Transform graphics;
    }

    public class CycleTrapService
    {
    }

    public class ProjectileTrapService
    {
    }
}
