using UnityEngine;

namespace Torrotec.Framework.Pooling
{
    /// <summary>
    /// Marks an instance that came from a pool, and which pool takes it back.
    /// </summary>
    public class PoolableObject : MonoBehaviour
    {
        internal IGameObjectPool pool;
    }
}
