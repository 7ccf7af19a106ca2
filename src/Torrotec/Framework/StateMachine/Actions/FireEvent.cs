using UnityEngine;

namespace Torrotec.Framework.StateMachine.Actions
{
    public class FireEvent : StateMachineAction
    {
        public string EventName;
        public float delay;
        private float curDelay;

        
        public override void Execute()
        {
            // The elapsed time builds up across frames; with a delay of 0 the event fires on the
            // first Execute.
            curDelay += Time.deltaTime;
            // curDelay is never reset, so running the action again fires at once.
            if(curDelay>=delay)
            {
            stateMachine.TriggerEvent(EventName);
            IsFinished = true;
            }
        }

    }
}
