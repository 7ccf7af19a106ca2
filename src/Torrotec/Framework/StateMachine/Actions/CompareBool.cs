/*
 * Compares a bool state machine variable with Value, fires one of two events, and finishes unless
 * EveryFrame keeps it re-checking.
 */
using UnityEngine;


namespace Torrotec.Framework.StateMachine.Actions
{
    public class CompareBool : StateMachineAction
    {
        public string VariableName;
        public bool Value;
        public string EventOnTrue;  // the event fired if the variable equals Value
        public string EventOnFalse; // the event fired otherwise

        public bool EveryFrame = false;


        public override void Execute()
        {
            if (stateMachine.Variables.GetBool(VariableName) == Value)
                stateMachine.TriggerEvent(EventOnTrue);
            else
                stateMachine.TriggerEvent(EventOnFalse);

            // With EveryFrame set, the action never finishes, so one of the two events fires on
            // every Execute.
            if (!EveryFrame)
                IsFinished = true;

        }

    }
}
