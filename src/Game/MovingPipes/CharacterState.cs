/*
 * Lists the character states for the moving-pipes game, from idle and walking to dead or alive.
 */
using System.Xml.Serialization;

namespace Game.MovingPipes
{
    public enum CharacterState
    {
        Idle,
        Walking,
        Dragging,
        Dead,
        Alive
    }
}
