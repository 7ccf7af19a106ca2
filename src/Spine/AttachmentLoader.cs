/*
 * Creates the Spine attachments for a skin, one factory method per attachment kind.
 */
using UnityEngine;
using System.Security;
using System.Security.Permissions;
using Spine;

namespace Spine
{
	/// <summary>
	/// Each method gets the owning skin and the attachment name, so implementations can scope what
	/// they build per skin.
	/// </summary>
	public interface AttachmentLoader
	{
		RegionAttachment NewRegionAttachment (Skin skin, string name, string path);
		MeshAttachment NewMeshAttachment (Skin skin, string name, string path);
		SkinnedMeshAttachment NewSkinnedMeshAttachment (Skin skin, string name, string path);
		/// <summary>
		/// Unlike the other three methods, this one takes no path argument.
		/// </summary>
		BoundingBoxAttachment NewBoundingBoxAttachment (Skin skin, string name);
	}
}
