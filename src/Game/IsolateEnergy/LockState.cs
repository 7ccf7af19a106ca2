/*
 * Lists the four states of a lock: on hook, dragging, moving to start point, placed.
 */
using System.Xml.Serialization;

namespace Game.IsolateEnergy
{
    public enum LockState
    {
        OnHook,
        Dragging,
        MovingToStartPoint,
        Placed
    }
}
