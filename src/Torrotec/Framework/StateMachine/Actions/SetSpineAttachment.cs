/*
 * Sets the named attachment in a named slot of the Spine skeleton, or clears that slot when
 * SetAttachmentNull is true, then finishes. The skeleton is found on Receiver, or on the graph's
 * object when Receiver is null.
 */
using System.Collections; using Spine; using Spine.Unity;using UnityEngine;

namespace Torrotec.Framework.StateMachine.Actions
{
	public class SetSpineAttachment : StateMachineAction
	{
		public GameObject Receiver;
        public string SlotName;
        public string AttachmentName;
        public bool SetAttachmentNull;

        public override void Execute()
		{
			if (Receiver == null)
			{
				Receiver = gameObject;
			}

			SkeletonAnimation skeleton = Receiver.GetComponent<SkeletonAnimation> ();

            // Every exception in this block is caught and dropped, so a failing SetAttachment call
            // or a missing SkeletonAnimation still lets the action finish.
            try
            {
                if (!SetAttachmentNull)
                {
                    skeleton.skeleton.SetAttachment(SlotName, AttachmentName);
                }
                else
                {
                    skeleton.skeleton.SetAttachment(SlotName, null);
                }
            }
            catch { }

            IsFinished = true;
		}
	}
}
