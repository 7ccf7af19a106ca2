/*
 * Shows or hides a full-screen sprite. Play and Reverse set a direction of +1 or -1 and enable the
 * image. Update then moves a progress value by that direction each frame. Once the value leaves
 * the open range 0..1, Update clamps it, shows the image only if it ended above 0, stops, and
 * raises TransitionEnd.
 */
using UnityEngine;

namespace Torrotec.Framework.Transitions
{
    /// <summary>
    /// A full-screen image: Play shows it, Reverse hides it once Duration has passed, and
    /// TransitionEnd follows Duration after either.
    /// </summary>
    public class ImageTransition : MonoBehaviour, ITransition
    {
        public event TransitionEnd TransitionEnd;
        public event TransitionStart TransitionStart;

        public float Duration = 0.5f;
        public SpriteRenderer Image;

        private float alpha;
        private float direction;

        public void Play()
        {
            StartFade(1f);
        }

        public void Reverse()
        {
            StartFade(-1f);
        }

        private void StartFade(float direction)
        {
            this.direction = direction;
            Image.enabled = true;
            if (TransitionStart != null)
            {
                TransitionStart();
            }
        }

        public void Update()
        {
            if (direction == 0f)
            {
                return;
            }
            // Progress moves by deltaTime over Duration each frame. With Duration 0.5 and 0.1 s
            // frames it moves 0.2 a frame, so a run from 0 reaches 1 after about five Updates.
            alpha += direction * Time.deltaTime / Duration;
            // If Play is called while alpha is already 1, the next Update pushes alpha past 1, so
            // the transition ends in that single frame.
            if (alpha > 0f && alpha < 1f)
            {
                return;
            }
            alpha = Mathf.Clamp01(alpha);
            Image.enabled = alpha > 0f;
            direction = 0f;
            if (TransitionEnd != null)
            {
                TransitionEnd();
            }
        }
    }
}
