/*
 * Creates a GameObject from a given GameObject, a pluggable creation step.
 */
using UnityEngine;

namespace Torrotec.Framework.Pooling
{
	public interface IObjectCreationStrategy
	{
		GameObject Create(GameObject gameObject);
	}
}
