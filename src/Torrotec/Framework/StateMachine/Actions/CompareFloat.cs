/*
 * Fires the success event when a float state machine variable equals Value and the fail event
 * otherwise, then finishes.
 */
using UnityEngine;


namespace Torrotec.Framework.StateMachine.Actions
{
    public class CompareFloat : StateMachineAction
    {
        public string VariableName;
        public float Value;
        public string EventOnSucces;
        public string EventOnFail;

        
        public override void Execute()
        {

              // The comparison uses exact ==, so a value reached by arithmetic can differ from
              // Value by rounding and take the fail path.
              if (stateMachine.Variables.GetFloat(VariableName) == Value)
                  stateMachine.TriggerEvent(EventOnSucces);
              else
              stateMachine.TriggerEvent(EventOnFail);
        
              IsFinished = true;
        
        }

    }
}
