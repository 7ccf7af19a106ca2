/*
 * Moves the target, or the graph's own object when target is null, to the world point under the
 * mouse cursor on each Execute call, keeping the target's z, and never finishes.
 */
using UnityEngine;

namespace Torrotec.Framework.StateMachine.Actions
{
	public class FollowMouse : StateMachineAction
	{
		public GameObject target;

		public override void Execute()
		{
			if (Camera.main == null)
			{
				return;
			}

			if (target == null)
			{
				target = gameObject;
			}

			Vector3 pos = Input.mousePosition;

			pos = Camera.main.ScreenToWorldPoint (pos);

			target.transform.position = new Vector3 (pos.x, pos.y, target.transform.position.z);
		}
	}

}
