/*
 * Turns an entity's prefab into a live actor. It gets an instance from the object pool, attaches
 * the instance's IActor to the entity, and then removes the entity's Prefab component.
 */
using UnityEngine;
using Zenject;
using Entitas;
using Zalvevex.Common;

namespace Zalvevex.Actor
{
    public class ActorService
    {
        [Inject] 
        private readonly ObjectPoolService _objectPool;

        [Inject] 
        private readonly ComponentCache _componentCache;

        public void AddActorFromPrefab(IEntity entity, GameObject prefab)
        {
            var instance = _objectPool.Create(prefab);
            var agent = _componentCache.GetComponent<IActor>(instance);

            if (null != agent) {
                // The entity must implement IActorEntity and IPrefabEntity; these casts throw on
                // any other entity type.
                var actorEntity = (IActorEntity) entity;
                actorEntity.AddActor(agent);
            }

            // Prefab is removed whether or not the instance had an IActor component.
            var prefabEntity = (IPrefabEntity) entity;
            if(prefabEntity.hasPrefab)
                prefabEntity.RemovePrefab();
        }
    }
}
