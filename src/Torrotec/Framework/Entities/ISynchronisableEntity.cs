/*
 * Extends the base entity with a sync state and an optional sync time.
 */
using System;
using System.Xml.Serialization;

namespace Torrotec.Framework.Entities
{
    public interface ISynchronisableEntity : IBaseEntity
    {
        /// <summary>
        /// Get-only here, so callers read the state but cannot set it through this interface.
        /// </summary>
        EntitySynchronisationState SynchronisationState { get; }
        /// <summary>
        /// Nullable, so an entity may have no sync time.
        /// </summary>
        DateTime? SynchronisedAt { get; set; }
    }
}
