using System;
using UnityEngine;

namespace Torrotec.Framework.Entities
{
    /// <summary>
    /// Base of every stored record: its Id and when it was created and last modified.
    /// </summary>
    public abstract class BaseEntity : IBaseEntity
    {
        [SerializeField] private Guid id;
        [SerializeField] private DateTime createdAt;
        [SerializeField] private DateTime modifiedAt;

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public DateTime CreatedAt
        {
            get { return createdAt; }
            set { createdAt = value; }
        }

        public DateTime ModifiedAt
        {
            get { return modifiedAt; }
            set { modifiedAt = value; }
        }
    }
}
