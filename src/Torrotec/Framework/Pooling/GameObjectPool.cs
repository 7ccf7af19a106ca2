using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using Object = UnityEngine.Object;

namespace Torrotec.Framework.Pooling
{
    /// <summary>
    /// Instances of one prefab: returned ones are handed out again before new ones are made.
    /// </summary>
    internal class GameObjectPool : IGameObjectPool
    {
        private readonly GameObject prefab;
        private readonly IObjectCreationStrategy creationStrategy;
        private readonly Stack<GameObject> available = new Stack<GameObject>();
        private readonly List<GameObject> inUse = new List<GameObject>();
        private readonly NetworkHash128 assetId;

        public GameObjectPool(GameObject prefab, IObjectCreationStrategy creationStrategy)
        {
            this.prefab = prefab;
            this.creationStrategy = creationStrategy;
            // The id comes from the prefab name alone, so two prefabs with the same name share an
            // id. MD5 gives 16 bytes; BitConverter writes them as "AB-CD-…", and dropping the
            // dashes leaves the 32 hex digits that Parse reads.
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(prefab.name));
            assetId = NetworkHash128.Parse(BitConverter.ToString(hash).Replace("-", string.Empty));
        }

        public NetworkHash128 AssetId
        {
            get { return assetId; }
        }

        public string PoolName
        {
            get { return prefab.name; }
        }

        /// <summary>
        /// Instances destroyed with their scene are skipped.
        /// </summary>
        public GameObject GetInstance()
        {
            GameObject instance = null;
            // Unity's == reports a destroyed object as null, so instances destroyed outside the
            // pool, for example with their scene, are dropped here instead of being reused.
            while (instance == null && available.Count > 0)
            {
                instance = available.Pop();
            }
            if (instance == null)
            {
                instance = creationStrategy.Create(prefab);
                // The component is added only when an instance is first made; reused instances
                // already carry it.
                instance.AddComponent<PoolableObject>().pool = this;
            }
            inUse.Add(instance);
            return instance;
        }

        public void ReturnAllInstances()
        {
            // Copied to an array because ReturnInstance removes items from inUse during the loop.
            foreach (GameObject instance in inUse.ToArray())
            {
                ReturnInstance(instance);
            }
        }

        /// <summary>
        /// Deactivates the instance for reuse; with disableObjectForFurtherUse it is destroyed
        /// instead.
        /// </summary>
        public void ReturnInstance(GameObject gameObject, Boolean disableObjectForFurtherUse = false)
        {
            // This runs before the null check, so a destroyed instance still leaves inUse.
            inUse.Remove(gameObject);
            if (gameObject == null)
            {
                return;
            }
            if (disableObjectForFurtherUse)
            {
                Object.Destroy(gameObject);
                return;
            }
            // A reused instance is handed back inactive; GetInstance does not activate it.
            gameObject.SetActive(false);
            available.Push(gameObject);
        }
    }
}
