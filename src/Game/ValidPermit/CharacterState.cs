/*
 * Lists the permit character states: no permit, has permit, or returning to position.
 */
using System.Xml.Serialization;

namespace Game.ValidPermit
{
    public enum CharacterState
    {
        NoPermit,
        HasPermit,
        ReturningToPosition
    }
}
