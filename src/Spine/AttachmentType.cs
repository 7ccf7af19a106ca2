/*
 * Names the four attachment kinds: region, bounding box, mesh and skinned mesh.
 */
using System.Security.Permissions;
using UnityEngine;
using Spine;

namespace Spine
{
    public enum AttachmentType
    {
        region,
        boundingbox,
        mesh,
        skinnedmesh
    }
}
