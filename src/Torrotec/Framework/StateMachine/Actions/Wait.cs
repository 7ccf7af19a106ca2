using UnityEngine;

namespace Torrotec.Framework.StateMachine.Actions
{
	/// <summary>
	/// Finishes once the summed frame time reaches WaitTime; the timer starts over each time the
	/// state is entered.
	/// </summary>
	public class Wait : StateMachineAction
	{
		private float waitTimer;
		public float WaitTime;

        public override void Initialize()
        {
            waitTimer = 0;
        }

        public override void Execute()
        {
            waitTimer += Time.deltaTime;

            if (waitTimer >= WaitTime)
            {
                IsFinished = true;
            }
        }
	}
}
