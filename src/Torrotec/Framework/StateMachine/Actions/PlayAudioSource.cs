/*
 * Schedules playback to start Delay seconds from now on the audio DSP clock and to stop TimeToPlay
 * seconds after that. It also sets the start offset and looping, then finishes at once.
 */
using UnityEngine;

namespace Torrotec.Framework.StateMachine.Actions
{
	public class PlayAudioSource : StateMachineAction
	{
		public float StartTime;
		public float TimeToPlay = 1f;
		public float Delay;
		public bool Loop = true;
		public AudioSource audioSource;

        public override void Execute()
        {
            audioSource.PlayScheduled(AudioSettings.dspTime + Delay);
            // Uses the same clock base, e.g. Delay 0.5 and TimeToPlay 1 ends playback 1.5 s from
            // now.
            audioSource.SetScheduledEndTime(AudioSettings.dspTime + Delay + TimeToPlay);
            audioSource.time = StartTime;
            audioSource.loop = Loop;
            IsFinished = true;
        }
	}
}
