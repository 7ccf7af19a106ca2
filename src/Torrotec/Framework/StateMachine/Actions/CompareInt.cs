/*
 * Fires the success event when an int state machine variable equals Value, and the fail event
 * otherwise. It finishes after this single check.
 */
using UnityEngine;


namespace Torrotec.Framework.StateMachine.Actions
{
    public class CompareInt : StateMachineAction
    {
        public string VariableName;
        public int Value;
        public string EventOnSucces;
        public string EventOnFail;

        
        public override void Execute()
        {

            if (stateMachine.Variables.GetInt(VariableName) == Value)
                stateMachine.TriggerEvent(EventOnSucces);
            else
                stateMachine.TriggerEvent(EventOnFail);

            IsFinished = true;

        }

    }
}
