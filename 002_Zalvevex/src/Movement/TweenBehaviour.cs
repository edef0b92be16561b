using UnityEngine;

namespace Zalvevex.Movement
{
    // A tween on an actor's view that the movement systems drive by its velocity.
    public class TweenBehaviour : MonoBehaviour
    {
    }
}
