/*
 * Lists pixel formats from single-channel alpha up to full RGBA8888.
 */
using System.Security.Permissions;
using UnityEngine;

namespace Spine
{
    public enum Format
    {
        Alpha,
        Intensity,
        LuminanceAlpha,
        RGB565,
        RGBA4444,
        RGB888,
        RGBA8888
    }
}
