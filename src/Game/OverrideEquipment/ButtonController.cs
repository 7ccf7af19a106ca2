/*
 * A one-time press button. A mouse release or a call to Press starts its animation and a sound
 * delayed by 0.25 s. Update then raises ButtonClick once, 0.25 s later.
 */
using UnityEngine;
using Spine.Unity;

namespace Game.OverrideEquipment
{
    public class ButtonController : MonoBehaviour
    {
        private bool isPressed;
        public AudioSource buttonPress;
        public event ButtonClick ButtonClick;
        private float countdown = 0.25f;

        public bool IsPressed
        {
            get
            {
                return isPressed;
            }
        }

        public void OnMouseUp()
        {
            Press();
        }

        public void Press()
        {
            // Later presses are ignored, so ButtonClick is raised at most once.
            if (isPressed) { return; }

            buttonPress.PlayDelayed(0.25f);
            GetComponent<SkeletonAnimation>().timeScale = 1;
            isPressed = true;
        }

        private void InvokePress()
        {
            if (ButtonClick != null)
            {
                ButtonClick();
            }
        }

        public void Update()
        {
            if (!isPressed) { return; }

            countdown -= Time.deltaTime;
            if (countdown <= 0)
            {
                // Infinity keeps the countdown from reaching zero again.
                countdown = Mathf.Infinity;
                InvokePress();
            }
        }

    }
}
