/*
 * Waits until the summed frame time reaches delay, then triggers the named event once and
 * finishes.
 */
using UnityEngine;

namespace Torrotec.Framework.StateMachine.Actions
{
    public class FireEvent : StateMachineAction
    {
        public string EventName;
        public float delay;
        private float curDelay;

        /// <summary>
        /// Each time the state is entered the delay starts over.
        /// </summary>
        public override void Initialize()
        {
            curDelay = 0;
        }

        public override void Execute()
        {
            // Each Execute adds the frame time. For example, with delay 1.5 and frames of 0.5
            // seconds, it fires on the third call; a delay of 0 or less fires on the first.
            curDelay += Time.deltaTime;
            if(curDelay>=delay)
            {
            stateMachine.TriggerEvent(EventName);
            IsFinished = true;
            }
        }

    }
}
