/*
 * Fires the success event when a string state machine variable equals Value, and the fail event
 * otherwise, then finishes.
 */
using UnityEngine;


namespace Torrotec.Framework.StateMachine.Actions
{
    public class CompareString : StateMachineAction
    {
        public string VariableName;
        public string Value;
        public string EventOnSucces;
        public string EventOnFail;

        
        public override void Execute()
        {

            // String == compares content ordinally and is case-sensitive, so "Go" and "go" differ;
            // two nulls are equal.
            if (stateMachine.Variables.GetString(VariableName) == Value)
                stateMachine.TriggerEvent(EventOnSucces);
            else
                stateMachine.TriggerEvent(EventOnFail);

            IsFinished = true;

        }

    }
}
