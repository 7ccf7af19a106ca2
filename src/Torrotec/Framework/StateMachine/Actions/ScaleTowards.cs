/*
 * Grows or shrinks the graph object's local scale toward the inherited X, Y and Z once a delay of
 * summed frame time has passed. Each null axis keeps its current scale. Within FinishMargin it
 * fires FinishEvent if that is not empty, then finishes.
 */
using UnityEngine;

namespace Torrotec.Framework.StateMachine.Actions
{
	public class ScaleTowards : SetScale
	{
		public float Speed;
		public float FinishMargin;
		public float Delay;
		public string FinishEvent;

		/// <summary>
		/// Counts up over calls and is never reset in this class, so Delay holds only once per
		/// instance.
		/// </summary>
		private float curDelay = 0;

        public override void Execute()
        {
            curDelay += Time.deltaTime;
            if (curDelay >= Delay)
            {
                DoScale();
            }
        }

		private void DoScale()
		{
			Vector3 scale = new Vector3(
				X ?? 0,
				Y ?? 0,
				Z ?? 0
			);

			if (X == null) {
				scale = new Vector3 (gameObject.transform.localScale.x, scale.y, scale.z);
			}
			if (Y == null) {
				scale = new Vector3 (scale.x, gameObject.transform.localScale.y, scale.z);
			}
			if (Z == null) {
				scale = new Vector3 (scale.x, scale.y, gameObject.transform.localScale.z);
			}

			gameObject.transform.localScale = Vector3.MoveTowards(gameObject.transform.localScale, scale, Time.deltaTime * Speed);

			if (Vector3.Distance(gameObject.transform.localScale, scale) <= FinishMargin)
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
