/*
 * Names four blend modes: normal, additive, multiply and screen.
 */
using System.Security.Permissions;
using UnityEngine;

namespace Spine
{
    public enum BlendMode
    {
        normal,
        additive,
        multiply,
        screen
    }
}
