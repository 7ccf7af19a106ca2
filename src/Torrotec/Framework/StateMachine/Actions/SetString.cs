/*
 * Writes Value into the named string variable of the StateMachineGraph on target, or on the
 * graph's own object when target is null, then finishes at once.
 */
using UnityEngine;

namespace Torrotec.Framework.StateMachine.Actions
{
	public class SetString : StateMachineAction
	{


		public GameObject target;
		public string VariableName;
		public string Value;

        public override void Execute()
        {
            if (target == null)
            {
                target = gameObject;
            }

            target.GetComponent<StateMachineGraph>().Variables.SetString(VariableName, Value);
            IsFinished = true;
		}



	}
}
