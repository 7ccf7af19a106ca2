/*
 * Lists the character states for equipment override: thumb down or up, then dead or survived.
 */
using System.Xml.Serialization;

namespace Game.OverrideEquipment
{
    public enum CharacterState
    {
        ThumbDown,
        ThumbUp,
        Dead,
        Survived
    }
}
