/*
 * Places the graph's object at a position in one step, then finishes. Space picks world or local
 * coordinates. X, Y and Z are nullable so that an axis can be left alone. Because Unity's
 * serializer skips Nullable fields, ActionSerialize packs them into isActive flags and position
 * values, and ActionDeserialize unpacks them. MoveTowards inherits these fields and this packing.
 */
using UnityEngine;
using System;

namespace Torrotec.Framework.StateMachine.Actions
{
	public class SetPosition : StateMachineAction
	{

		/// <summary>
		/// Null keeps the object's current coordinate on that axis. These start at 0, not null, and
		/// take their saved state only when ActionDeserialize runs.
		/// </summary>
		[NonSerialized]
		public float? X = 0;
		[NonSerialized]
		public float? Y = 0;
		[NonSerialized]
		public float? Z = 0;
		[SerializeField]
		public Space Space;
		/// <summary>
		/// Each component is 1 when the matching axis is set and 0 when it is null. Position holds
		/// the axis value, or 0 for a null axis.
		/// </summary>
		[SerializeField]
		private Vector3 isActive;
		[SerializeField]
		private Vector3 position;

        public override void Execute()
        {
            if (Space == Space.Self)
            {
                SetLocalSpace();
            }
            else if (Space == Space.World)
            {
                SetWorldSpace();
            }
            IsFinished = true;
        }

		private void SetWorldSpace()
		{
			// A null axis is 0 here and is replaced below by the object's current coordinate, e.g.
			// X 3 with Y and Z null on an object at (1, 5, 2) gives (3, 5, 2).
			Vector3 pos = new Vector3(
				X ?? 0,
				Y ?? 0,
				Z ?? 0
			);

			if (X == null) {
				pos = new Vector3 (gameObject.transform.position.x, pos.y, pos.z);
			}
			if (Y == null) {
				pos = new Vector3 (pos.x, gameObject.transform.position.y, pos.z);
			}
			if (Z == null) {
				pos = new Vector3 (pos.x, pos.y, gameObject.transform.position.z);
			}

			gameObject.transform.position = pos;
		}

		private void SetLocalSpace()
		{
			Vector3 pos = new Vector3(
				X ?? 0,
				Y ?? 0,
				Z ?? 0
			);

			if (X == null) {
				pos = new Vector3 (gameObject.transform.localPosition.x, pos.y, pos.z);
			}
			if (Y == null) {
				pos = new Vector3 (pos.x, gameObject.transform.localPosition.y, pos.z);
			}
			if (Z == null) {
				pos = new Vector3 (pos.x, pos.y, gameObject.transform.localPosition.z);
			}

			gameObject.transform.localPosition = pos;
		}

		#region serialization helper methods

		/// <summary>
		/// Called from Serialize. A null axis stores flag 0 and value 0; a set axis stores flag 1
		/// and its value.
		/// </summary>
		internal override void ActionSerialize()
		{
            if (X == null)
            {
                isActive.x = 0;
                position.x = 0;
            }
            else
            {
                isActive.x = 1;
                position.x = (float)X;
            }
            if (Y == null)
            {
                isActive.y = 0;
                position.y = 0;
            }
            else
            {
                isActive.y = 1;
                position.y = (float)Y;
            }
            if (Z == null)
            {
                isActive.z = 0;
                position.z = 0;
            }
            else
            {
                isActive.z = 1;
                position.z = (float)Z;
            }
		}

		internal override void ActionDeserialize()
		{
			// Only a flag of exactly 1 restores the stored value; any other flag makes the axis
			// null again.
			if (isActive.x == 1)
			{
				X = position.x;
			}
            else
            {
                X = null;
            }
            if (isActive.y == 1)
            {
                Y = position.y;
            }
            else
            {
                Y = null;
            }
            if (isActive.z == 1)
            {
                Z = position.z;
            }
            else
            {
                Z = null;
            }
		}

		#endregion
	}
}
