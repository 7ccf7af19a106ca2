/*
 * Hands out pooled GameObject instances and takes them back.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

namespace Torrotec.Framework.Pooling
{
    /// <summary>
    /// No access modifier, so this interface is internal to its assembly.
    /// </summary>
    interface IGameObjectPool
    {
        /// <summary>
        /// Identifies the pooled asset by its networking asset hash, next to a readable pool name.
        /// </summary>
        NetworkHash128 AssetId { get; }

        string PoolName { get; }

        GameObject GetInstance();

        /// <summary>
        /// Returns every outstanding instance at once, unlike ReturnInstance, which returns a
        /// single one.
        /// </summary>
        void ReturnAllInstances();

        /// <summary>
        /// The flag defaults to false; callers pass true to disable the returned object for further
        /// use.
        /// </summary>
        void ReturnInstance(GameObject gameObject, Boolean disableObjectForFurtherUse = false);
    }
}
