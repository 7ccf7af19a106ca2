/*
 * Makes a Spine-animated button clickable. A press raises ButtonPressed to its subscribers, plays
 * the press sound and then sets IsButtonPressed. The two ending methods each switch the skeleton's
 * skin and animation and set the time scale to 1: the hand ending loops the shock animation and
 * plays the shock sound, and the glove ending plays the press animation once.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour
{
    public event ButtonPressed ButtonPressed;
    private bool isButtonPressed = false;
    public bool IsButtonPressed { get { return isButtonPressed; } }
	[SerializeField]
	AudioSource buttonPress;
	[SerializeField]
	AudioSource electiricShock;

	void OnMouseDown()
    {
        if (this.ButtonPressed != null)
        {
            this.ButtonPressed();
        }
		buttonPress.Play();
        // Set only after the event has fired, so a handler reading IsButtonPressed during the
        // first press still sees false.
        this.isButtonPressed = true;
    }

    public void StartHandEnding()
    {
        GetComponent<Spine.Unity.SkeletonAnimation>().skeleton.SetSkin("Hand");
        GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "Shock", true);
        GetComponent<Spine.Unity.SkeletonAnimation>().timeScale = 1f;
		electiricShock.Play();
    }

    public void StartGloveEnding()
    {
        GetComponent<Spine.Unity.SkeletonAnimation>().skeleton.SetSkin("Handschoen");
        GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "Press", false);
        GetComponent<Spine.Unity.SkeletonAnimation>().timeScale = 1f;
    }
}
