using System.Security.Permissions;
using UnityEngine;

namespace Spine
{
    /// <summary>
    /// Names three texture wrap modes: mirrored repeat, clamp to edge, repeat.
    /// </summary>
    public enum TextureWrap
    {
        MirroredRepeat,
        ClampToEdge,
        Repeat
    }
}
