/*
 * Sets the graph object's local scale in one step and finishes. Like SetPosition, it uses nullable
 * X, Y and Z so that a null axis keeps its current scale. ActionSerialize and ActionDeserialize
 * carry these through Unity serialization as isActive flags plus scale values. ScaleTowards
 * inherits the fields and this packing but replaces Execute with a gradual change.
 */
using UnityEngine;
using System;

namespace Torrotec.Framework.StateMachine.Actions
{
	public class SetScale : StateMachineAction
	{
		/// <summary>
		/// Null keeps the current scale on that axis. These start at 0 and take their saved state
		/// only once ActionDeserialize runs.
		/// </summary>
		[NonSerialized]
		public float? X = 0;
		[NonSerialized]
		public float? Y = 0;
		[NonSerialized]
		public float? Z = 0;
		[SerializeField]
		private Vector3 isActive;
		[SerializeField]
		private Vector3 scale;

        public override void Execute()
        {
            Do();

            IsFinished = true;
        }

		private void Do()
		{
			// Example: X 2 with Y and Z null on an object scaled (1, 1, 1) gives (2, 1, 1).
			Vector3 _scale = new Vector3(
				 X ?? 0,
				 Y ?? 0,
				 Z ?? 0
			 );

            if (X == null)
            {
                _scale = new Vector3(gameObject.transform.localScale.x, _scale.y, _scale.z);
            }
            if (Y == null)
            {
                _scale = new Vector3(_scale.x, gameObject.transform.localScale.y, _scale.z);
            }
            if (Z == null)
            {
                _scale = new Vector3(_scale.x, _scale.y, gameObject.transform.localScale.z);
            }

            gameObject.transform.localScale = _scale;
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
                scale.x = 0;
            }
            else
            {
                isActive.x = 1;
                scale.x = (float)X;
            }
            if (Y == null)
            {
                isActive.y = 0;
                scale.y = 0;
            }
            else
            {
                isActive.y = 1;
                scale.y = (float)Y;
            }
            if (Z == null)
            {
                isActive.z = 0;
                scale.z = 0;
            }
            else
            {
                isActive.z = 1;
                scale.z = (float)Z;
            }
		}

		/// <summary>
		/// Only a flag of exactly 1 restores a value; anything else leaves the axis null.
		/// </summary>
		internal override void ActionDeserialize()
		{
			if (isActive.x == 1)
			{
				X = scale.x;
			}
            else
            {
                X = null;
            }
            if (isActive.y == 1)
            {
                Y = scale.y;
            }
            else
            {
                Y = null;
            }
            if (isActive.z == 1)
            {
                Z = scale.z;
            }
            else
            {
                Z = null;
            }
        }

		#endregion
	}
}
