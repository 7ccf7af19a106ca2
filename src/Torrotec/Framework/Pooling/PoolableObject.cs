using UnityEngine;

namespace Torrotec.Framework.Pooling
{
    /// <summary>
    /// Marks an instance that came from a pool; ReturnedToPool is raised when it goes back.
    /// </summary>
    public class PoolableObject : MonoBehaviour
    {
        public event OnReturnToPool ReturnedToPool;

        internal IGameObjectPool Pool;

        internal void InvokeReturnedToPool()
        {
            if (ReturnedToPool != null)
            {
                ReturnedToPool(this);
            }
        }
    }
}
