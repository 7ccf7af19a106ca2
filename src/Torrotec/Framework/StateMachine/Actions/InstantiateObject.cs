/*
 * Spawns one copy of the prefab at a fixed world position, with the rotation built from Euler
 * angles in degrees, then finishes in the same call.
 */
using UnityEngine;

namespace Torrotec.Framework.StateMachine.Actions
{
	public class InstantiateObject : StateMachineAction
	{
		public GameObject ObjectToInstantiate;
		public Vector3 Position;
		public Vector3 Rotation;

		public override void Execute()
		{
			GameObject.Instantiate (ObjectToInstantiate, Position, Quaternion.Euler (Rotation));
			IsFinished = true;
		}
	}
}
