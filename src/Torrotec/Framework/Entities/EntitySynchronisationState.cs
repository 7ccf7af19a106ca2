/*
 * Marks an entity's sync status: new, modified or synchronised.
 */
using System.Xml.Serialization;

namespace Torrotec.Framework.Entities
{
    public enum EntitySynchronisationState
    {
        New,
        Modified,
        Synchronised
    }
}
