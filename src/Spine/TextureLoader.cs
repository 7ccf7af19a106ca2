/*
 * Loads and unloads textures for atlas pages given a path.
 */
using UnityEngine;
using Spine;

namespace Spine
{
	public interface TextureLoader
	{
		void Load (AtlasPage page, string path);
		/// <summary>
		/// Takes the texture as a plain object, so it is not tied to one texture type.
		/// </summary>
		void Unload (object texture);
	}
}
