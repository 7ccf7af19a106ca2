using System.Collections.Generic;
using UnityEngine;

namespace Torrotec.Framework.Pooling
{
    /// <summary>
    /// Pools instances by prefab resource name; when scenes change, instances still in use go
    /// back to their pools.
    /// </summary>
    public class PoolController
    {
        private readonly IObjectCreationStrategy creationStrategy;
        private readonly Dictionary<string, IGameObjectPool> pools = new Dictionary<string, IGameObjectPool>();

        public PoolController(ScenePreloadingService scenePreloadingService, IObjectCreationStrategy creationStrategy)
        {
            this.creationStrategy = creationStrategy;
            scenePreloadingService.PresentingDone += ReturnAllInstances;
        }

        /// <summary>
        /// An instance of the prefab of that resource name, placed and activated under parent.
        /// </summary>
        public GameObject Instantiate(string name, Vector3 position, Quaternion rotation, GameObject parent)
        {
            IGameObjectPool pool;
            if (!pools.TryGetValue(name, out pool))
            {
                pool = new GameObjectPool(Resources.Load<GameObject>(name), creationStrategy);
                pools[name] = pool;
            }
            GameObject instance = pool.GetInstance();
            instance.transform.parent = parent == null ? null : parent.transform;
            instance.transform.position = position;
            instance.transform.rotation = rotation;
            instance.SetActive(true);
            return instance;
        }

        /// <summary>
        /// Returns a pooled instance to its pool; an object that came from no pool is destroyed.
        /// </summary>
        public void Destroy(GameObject gameObject, bool disableObjectForFurtherUse)
        {
            PoolableObject poolable = gameObject == null ? null : gameObject.GetComponent<PoolableObject>();
            if (poolable == null)
            {
                Object.Destroy(gameObject);
                return;
            }
            poolable.pool.ReturnInstance(gameObject, disableObjectForFurtherUse);
        }

        private void ReturnAllInstances()
        {
            foreach (IGameObjectPool pool in pools.Values)
            {
                pool.ReturnAllInstances();
            }
        }
    }
}
