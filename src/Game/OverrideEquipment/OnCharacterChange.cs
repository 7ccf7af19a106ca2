/*
 * Declares a parameterless callback type fired when the character changes.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace Game.OverrideEquipment
{
    public delegate void OnCharacterChange();
}
