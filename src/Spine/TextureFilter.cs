/*
 * Lists texture filter modes: nearest, linear, and five mipmap variants.
 */
using System.Security.Permissions;
using UnityEngine;

namespace Spine
{
    public enum TextureFilter
    {
        Nearest,
        Linear,
        /// <summary>
        /// A plain MipMap value sits beside the four explicit nearest/linear mipmap pairings.
        /// </summary>
        MipMap,
        MipMapNearestNearest,
        MipMapLinearNearest,
        MipMapNearestLinear,
        MipMapLinearLinear
    }
}
