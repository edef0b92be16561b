/*
 * Entitas data components for the Core context that hold an entity's movement and rotation state:
 * scalar speed, acceleration, velocity and limit values, vectors for destination, previous
 * destination, direction and rotation target, a DOTween easing type and a TweenBehaviour
 * reference. None of them carry logic; the [Core] attribute places each in the core context, where
 * generated Add, Replace and has accessors on CoreEntity read and write them.
 */
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Zalvevex.Movement
{
    [Core]
    public class AccelerationComponent : IComponent
    {
        public float value;
    }

    [Core]
    public class FaceDestinationComponent : IComponent
    {
        public float speed;
    }

    [Core]
    public class FacingVelocityComponent : IComponent
    {
        public float speed;
    }

    [Core]
    public class MaxVelocityComponent : IComponent
    {
        public float value;
    }

    [Core]
    public class MovementDestinationComponent : IComponent
    {
        public Vector3 value;
    }

    [Core]
    public class MovementDirectionComponent : IComponent
    {
        public Vector3 value;
    }

    [Core]
    public class MovementEaseComponent : IComponent
    {
        /// <summary>
        /// Ease is the DOTween easing enum, the reason for the DG.Tweening import.
        /// </summary>
        public Ease value;
    }

    [Core]
    public class PreviousMovementDestinationComponent : IComponent
    {
        public Vector3 value;
    }

    [Core]
    public class RotationSpeedComponent : IComponent
    {
        public float value;
    }

    [Core]
    public class RotationTargetComponent : IComponent
    {
        public Vector3 value;
    }

    [Core]
    public class SpeedComponent : IComponent
    {
        public float value;
    }

    [Core]
    public class SpeedModifierComponent : IComponent
    {
        public float value;
    }

    [Core]
    public class VelocityBasedTweenComponent : IComponent
    {
        public TweenBehaviour tween;
    }

    [Core]
    public class VelocityComponent : IComponent
    {
        public float value;
    }
}
