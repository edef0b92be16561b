/*
 * Gives a prefab instance its IActor view: the setters write position, facing and scale onto its
 * own Transform, and the getters return that Transform and GameObject, both cached in Awake.
 */
using UnityEngine;
using Entitas;
using Entitas.Unity;
using Zalvevex.Common;

namespace Zalvevex.Actor
{
    public sealed class ActorBehaviour : MonoBehaviour, IActor
    {
        private Transform _transform;
        private GameObject _gameObject;

        /// <summary>
        /// The setters and getters rely on these cached fields, so they only work after Unity has
        /// run Awake.
        /// </summary>
        private void Awake()
        {
            _transform = transform; 
            _gameObject = gameObject;
        }

        public void SetPosition(Vector3 position)
        {
            _transform.localPosition = position;
        }

        public void SetRotation(Vector3 forward)
        {
            // Setting forward turns the object so its local z-axis points along the given vector.
            _transform.forward = forward;
        }

        public void SetScale(Vector3 scale)
        {
            _transform.localScale = scale;
        }

        public GameObject GetGameObject()
        {
            return _gameObject;
        }

        public Transform GetTransform()
        {
            return _transform;
        }
    }
}
