/*
 * Lists the extinguisher states, in order: idle, moving to the flame, extinguishing.
 */
using System.Xml.Serialization;

namespace Game.OverrideEquipment
{
    public enum ExtinguisherState
    {
        Idle,
        MovingToFlame,
        Extinguishing
    }
}
