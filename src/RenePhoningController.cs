/*
 * Drives one phoning character. While Walking, it drifts down toward y -4.5 and shrinks toward
 * scale 0.4. When its phone is thrown it switches to PhoneLost, with an angry animation and sound.
 * A forklift trigger hit that happens while the phone is not lost sets Dead, plays the death
 * animation and disables the phone's collider; IsDead exposes this state.
 */
using UnityEngine;
using Spine.Unity;

public class RenePhoningController : MonoBehaviour
{
	public enum PhoningReneState
	{
		Walking,
		Dead,
		PhoneLost
	}

	PhoningReneState phoningReneState = PhoningReneState.Walking;
	public PhoneController PhoneController;
	[SpineAnimation()]
    public string defaultAnimation;
	[SpineAnimation()]
    public string animationOnPhoneLost;

	public GameObject Rene;
	public bool IsDead { get { return phoningReneState == PhoningReneState.Dead; } }
	public AudioSource BusyOnPhone;
	public AudioSource Angry;

	public void Start()
	{
		// A random start offset of up to one second keeps several characters from animating in
		// step.
		Rene.GetComponent<SkeletonAnimation>().state.SetAnimation(0, defaultAnimation, true).time = UnityEngine.Random.Range(0f,1f);
		PhoneController.PhoneLost += this.onPhoneLost;
		Rene.GetComponent<SkeletonAnimation>().Skeleton.SetAttachment("Glasses", null);
		BusyOnPhone.loop = true;
		BusyOnPhone.Play();
	}

	void onPhoneLost(object sender, System.EventArgs e)
	{
		this.phoningReneState = PhoningReneState.PhoneLost;
		Rene.GetComponent<SkeletonAnimation>().state.SetAnimation(0, animationOnPhoneLost, true);
		Angry.Play();
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.tag == "Forklift" && phoningReneState != PhoningReneState.PhoneLost)
		{
			this.phoningReneState = PhoningReneState.Dead;

			Rene.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Death", false);
			PhoneController.DisableColliders();
		}
	}

	void Update()
	{
		if (phoningReneState == PhoningReneState.Walking)
		{
            Walk();
		}
	}

    void Walk()
    {
        Rene.transform.localScale = Vector3.MoveTowards(Rene.transform.localScale, new Vector3(0.4f, 0.4f, 0.4f), 0.015f * Time.deltaTime);
        // For example, a character starting at y 0 reaches -4.5 after 9 seconds at 0.5 units per
        // second.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, -4.5f, transform.position.z), 0.5f * Time.deltaTime);
    }
}
