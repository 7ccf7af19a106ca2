using System;
using UnityEngine;

namespace Torrotec.Framework.Entities
{
    /// <summary>
    /// A stored record that also keeps whether, and when, it was synchronised with the server.
    /// </summary>
    public abstract class SynchronisableEntity : BaseEntity, ISynchronisableEntity
    {
        [SerializeField] private EntitySynchronisationState synchronisationState;
        [SerializeField] private DateTime? synchronisedAt;

        public EntitySynchronisationState SynchronisationState
        {
            get { return synchronisationState; }
        }

        public DateTime? SynchronisedAt
        {
            get { return synchronisedAt; }
            set { synchronisedAt = value; }
        }
    }
}
