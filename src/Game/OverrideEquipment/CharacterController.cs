/*
 * Lets the player click a Spine-animated character to flip it between thumbs-up and thumbs-down,
 * flips every registered dependent character with it, then raises CharacterChange. Each pose
 * change plays a one-shot animation and hooks the animation state's Complete event. That handler
 * unhooks itself and starts the matching looping idle. Die and Survive set final states, and Die
 * also plays the fire animation.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

namespace Game.OverrideEquipment {
    public class CharacterController : MonoBehaviour {

        public int CharNumber;

        public event OnCharacterChange CharacterChange;

        private CharacterState state;
        private SkeletonAnimation skeletonAnimation;

        /// <summary>
        /// Characters flipped along with this one on each click. A character added twice flips
        /// twice per click.
        /// </summary>
        private List<CharacterController> Dependencies = new List<CharacterController>();

        public CharacterState State {
            get {
                return state;
            }
        }

        public AudioSource switchSound;

        public void AddcharacterDependency(CharacterController character) {
            Dependencies.Add(character);
        }

        public void Awake() {
            // Fetched only here and read by every pose method, so no state change can run before
            // Awake.
            skeletonAnimation = GetComponent<SkeletonAnimation>();
        }

        public void OnMouseUp() {
            // Dead and Survived are final. Clicks stop here, and SetState and SwitchState have no
            // branch for them.
            if (state == CharacterState.Dead || state == CharacterState.Survived) {
                return;
            }

            SwitchState();
            // Dependents flip through SwitchState directly, so their own dependencies and
            // CharacterChange event are not triggered and the toggle does not cascade.
            Dependencies.ForEach(d => { d.SwitchState(); });

            if (CharacterChange != null) {
                CharacterChange();
            }
        }

        /// <summary>
        /// Only the two thumb states start an animation. Any other value is ignored.
        /// </summary>
        public void SetState(CharacterState state) {
            if (state == CharacterState.ThumbDown) {
                StartGotoThumbsDown();
            } else if (state == CharacterState.ThumbUp) {
                StartGotoThumbsUp();
            }
        }

        public void SwitchState() {
            // The sound plays even when the state is neither thumb pose and nothing changes.
            switchSound.Play();
            if (state == CharacterState.ThumbDown) {
                StartGotoThumbsUp();
            } else if (state == CharacterState.ThumbUp) {
                StartGotoThumbsDown();
            }
        }

        public void Die() {
            state = CharacterState.Dead;
            // A pose change still playing must not replace the fire with its idle loop.
            skeletonAnimation.state.Complete -= OnThumbsDownComplete;
            skeletonAnimation.state.Complete -= OnThumbsUpComplete;
            skeletonAnimation.state.SetAnimation(0, "OnFire", false);
        }

        public void Survive() {
            state = CharacterState.Survived;
        }

        private void StartGotoThumbsDown() {
            state = CharacterState.ThumbDown;
            skeletonAnimation.state.SetAnimation(0, "Thumbsdown", false);
            skeletonAnimation.state.Complete += OnThumbsDownComplete;
        }

        void OnThumbsDownComplete(Spine.AnimationState state, int trackIndex, int loopCount) {
            // Unhooks first because the looping idle started next fires Complete on every cycle,
            // which would otherwise restart the idle each time.
            skeletonAnimation.state.Complete -= OnThumbsDownComplete;
            skeletonAnimation.state.SetAnimation(0, "Idle Thumbsdown", true);
        }

        private void StartGotoThumbsUp() {
            state = CharacterState.ThumbUp;
            skeletonAnimation.state.SetAnimation(0, "Thumbsup", false);
            skeletonAnimation.state.Complete += OnThumbsUpComplete;
        }

        void OnThumbsUpComplete(Spine.AnimationState state, int trackIndex, int loopCount) {
            skeletonAnimation.state.Complete -= OnThumbsUpComplete;

            skeletonAnimation.state.SetAnimation(0, "Idle Thumbsup", true);
        }
    }
}
