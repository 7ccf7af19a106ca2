/*
 * Gives every entity a Guid id plus creation and modification times.
 */
using System;

namespace Torrotec.Framework.Entities
{
    public interface IBaseEntity
    {
        Guid Id { get; set; }
        DateTime CreatedAt { get; set; }
        DateTime ModifiedAt { get; set; }
    }
}
