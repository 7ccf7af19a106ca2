// Stand-in for the Spine runtime's attachment and atlas types that src/Spine's interfaces name.
namespace Spine
{
    public class RegionAttachment
    {
    }

    public class MeshAttachment
    {
    }

    public class SkinnedMeshAttachment
    {
    }

    public class BoundingBoxAttachment
    {
    }

    public class AtlasPage
    {
    }
}
