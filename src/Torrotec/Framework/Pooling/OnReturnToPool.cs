/*
 * Declares a callback type raised when a poolable object returns to its pool.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace Torrotec.Framework.Pooling
{
    public delegate void OnReturnToPool(PoolableObject poolObject);
}
