using UnityEngine;
using Zenject;

namespace Torrotec.TheWhiteBox
{
    /// <summary>
    /// A countdown in game time: Set starts it, each Tick counts it down by the frame's delta, and
    /// TimeOutCompleted is raised once when it reaches zero.
    /// </summary>
    public class TimeOutService : ITickable
    {
        private float timeLeft;
        private bool running;

        public event TimeOutStarted TimeOutStarted;
        public event TimeOutCompleted TimeOutCompleted;

        /// <summary>
        /// Starts the countdown, or starts it again from the new time if it is running.
        /// </summary>
        public void Set(float seconds)
        {
            timeLeft = seconds;
            running = true;
            if (TimeOutStarted != null)
            {
                TimeOutStarted();
            }
        }

        public void Tick()
        {
            if (!running)
            {
                return;
            }

            timeLeft -= Time.deltaTime;
            if (timeLeft <= 0)
            {
                running = false;
                if (TimeOutCompleted != null)
                {
                    TimeOutCompleted();
                }
            }
        }
    }
}
