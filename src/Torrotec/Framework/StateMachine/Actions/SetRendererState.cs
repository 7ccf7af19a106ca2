/*
 * Turns the Renderer on target, or on the graph's object when target is null, on or off, then
 * finishes in the same call.
 */
using UnityEngine;

namespace Torrotec.Framework.StateMachine.Actions
{
	public class SetRendererState : StateMachineAction
	{


		public GameObject target;
		public bool EnableRendering;

        public override void Execute()
        {
            if (target == null)
            {
                target = gameObject;
            }

            target.GetComponent<Renderer>().enabled = EnableRendering;
			IsFinished = true;
		}
	}
}
