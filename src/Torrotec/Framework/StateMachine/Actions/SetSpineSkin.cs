using Spine;
using Spine.Unity;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Torrotec.Framework.StateMachine.Actions
{
	public class SetSpineSkin : StateMachineAction
	{
		public GameObject Receiver;
        public string SkinName;
        public bool RandomSkin;

        public override void Execute()
		{
			if (Receiver == null)
			{
				Receiver = gameObject;
			}

			SkeletonAnimation skeleton = Receiver.GetComponent<SkeletonAnimation> ();

            if (RandomSkin)
            {
                // The integer Range excludes its upper bound and starts at 1, so skin index 0 is
                // never picked; with one skin the result is 1 and no skin is set.
                int r = Random.Range(1, skeleton.skeleton.data.skins.Count);
                Skin skin = r < skeleton.skeleton.data.skins.Count ? skeleton.skeleton.data.skins[r] : null;
                if (skin != null)
                {
                    skeleton.skeleton.SetSkin(skin);
                }
            }
            else
            {
                // The named skin replaces the current one, looked up by name.
                skeleton.skeleton.SetSkin(SkinName);
            }

            IsFinished = true;
		}

	}
}
