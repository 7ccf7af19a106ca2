/*
 * Sets the Spine animation state's time scale, then starts the named animation on track 0 with
 * optional looping and finishes at once. The animation replaces whatever was playing on that
 * track. The skeleton is found on Receiver, or on the graph's object when Receiver is null.
 */
using System.Collections; using Spine; using Spine.Unity;using UnityEngine;

namespace Torrotec.Framework.StateMachine.Actions
{
	public class StartSpineAnimation : StateMachineAction
	{
		public GameObject Receiver;
        public string AnimationName;
        public bool loop;
        public float timeScale = 1f;

        public override void Execute()
		{
			if (Receiver == null)
			{
				Receiver = gameObject;
			}

			SkeletonAnimation skeleton = Receiver.GetComponent<SkeletonAnimation> ();
            skeleton.state.TimeScale = timeScale;

            skeleton.state.SetAnimation(0, AnimationName, loop);

            IsFinished = true;
		}
	}
}
