/*
 * Moves an object step by step toward a goal built from the inherited X, Y and Z, but only after a
 * delay counted in summed frame time. Each axis left null keeps the object's current value. In
 * World space it moves the world position, and in Self space it moves the local position. Once the
 * object is within FinishDistance, it fires FinishEvent if that is not empty, then finishes.
 */
using UnityEngine;

namespace Torrotec.Framework.StateMachine.Actions
{
	public class MoveTowards : SetPosition
	{
		public float Speed;
		public float FinishDistance = 0.01f;
		public float Delay;
		public string FinishEvent;
		public GameObject GameObject;

        /// <summary>
        /// Grows across calls and nothing in this class resets it, so Delay is waited out only once
        /// per instance.
        /// </summary>
        private float curDelay = 0;

        /// <summary>
        /// Replaces SetPosition's instant placement, so IsFinished stays false until the object
        /// arrives.
        /// </summary>
        public override void Execute()
        {
            if(GameObject == null)
            {
                GameObject = gameObject;
            }

            curDelay += Time.deltaTime;
            if (curDelay >= Delay)
            {
                if (Space == Space.Self)
                {
                    SetLocalSpace();
                }
                else if (Space == Space.World)
				{
					SetWorldSpace();
				}
			}
		}

		private void SetWorldSpace()
		{
			Vector3 pos = new Vector3(
				      X ?? 0,
				      Y ?? 0,
				     Z ?? 0
			      );

			if (X == null) {
				pos = new Vector3 (GameObject.transform.position.x, pos.y, pos.z);
			}
			if (Y == null) {
				pos = new Vector3 (pos.x, GameObject.transform.position.y, pos.z);
			}
			if (Z == null) {
				pos = new Vector3 (pos.x, pos.y, GameObject.transform.position.z);
			}

            // The step is capped at Speed units per second and never overshoots, e.g. Speed 2 with
            // a 0.02 s frame moves at most 0.04 units.
            GameObject.transform.position = Vector3.MoveTowards(
                    GameObject.transform.position,
                    pos,
                    Time.deltaTime * Speed
                );

            if (Vector3.Distance(GameObject.transform.position, pos) <= FinishDistance)
            {
                if (FinishEvent != string.Empty)
                {
                    stateMachine.TriggerEvent(FinishEvent);
                }

                IsFinished = true;
            }
        }

		private void SetLocalSpace()
		{
			Vector3 pos = new Vector3(
				X ?? 0,
				Y ?? 0,
				Z ?? 0
			);

			if (X == null) {
				pos = new Vector3 (GameObject.transform.localPosition.x, pos.y, pos.z);
			}
			if (Y == null) {
				pos = new Vector3 (pos.x, GameObject.transform.localPosition.y, pos.z);
			}
			if (Z == null) {
				pos = new Vector3 (pos.x, pos.y, GameObject.transform.localPosition.z);
			}

			GameObject.transform.localPosition = Vector3.MoveTowards(
				GameObject.transform.localPosition,
				pos,
				Time.deltaTime * Speed
			);

			if (Vector3.Distance(GameObject.transform.localPosition, pos) <= FinishDistance)
			{
				if (FinishEvent != string.Empty)
				{
					stateMachine.TriggerEvent(FinishEvent);
				}

				IsFinished = true;
			}
		}
	}
}
