// Stand-in for Spine.Unity's SkeletonAnimation component and SpineAnimation attribute.
using System;
using UnityEngine;

namespace Spine.Unity
{
    /// <summary>
    /// A skeleton and its animation state on a GameObject, advanced each frame by
    /// Time.deltaTime * timeScale.
    /// </summary>
    public class SkeletonAnimation : MonoBehaviour
    {
        /// <summary>
        /// Set by the host; an empty SkeletonData is made when none is set.
        /// </summary>
        public SkeletonData skeletonData;
        public float timeScale = 1;
        public bool loop;
        private AnimationState animationState;
        private Skeleton skeletonValue;

        public AnimationState state
        {
            get
            {
                if (animationState == null)
                {
                    animationState = new AnimationState(Data(), gameObject);
                }
                return animationState;
            }
        }

        public Skeleton skeleton
        {
            get
            {
                if (skeletonValue == null)
                {
                    skeletonValue = new Skeleton(Data(), gameObject);
                }
                return skeletonValue;
            }
        }

        public Skeleton Skeleton
        {
            get { return skeleton; }
        }

        /// <summary>
        /// The animation on track 0; setting a name plays it (looping when loop is set), null
        /// clears the track.
        /// </summary>
        public string AnimationName
        {
            get
            {
                TrackEntry entry = state.GetCurrent(0);
                return entry == null ? null : entry.Animation.Name;
            }
            set
            {
                if (value == null)
                {
                    state.ClearTrack(0);
                }
                else
                {
                    state.SetAnimation(0, value, loop);
                }
            }
        }

        private SkeletonData Data()
        {
            if (skeletonData == null)
            {
                skeletonData = new SkeletonData();
            }
            return skeletonData;
        }

        private void Update()
        {
            state.Update(Time.deltaTime * timeScale);
        }
    }

    /// <summary>
    /// Marks a string field that names an animation of the object's skeleton.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SpineAnimationAttribute : Attribute
    {
    }
}
