/*
 * Walks a character left at ReneSpeed until it passes xPositionToIdle, then idles. The drag events
 * lift it into PickedUp; while picked up, Update only lets it be pulled rightward, and a drop
 * resumes walking. Trigger contacts with an object named "SuspendedCrane" toggle a dead-zone flag.
 * ContainerDidBoing, called by the crane, turns that flag into Dead (object hidden) or Lived.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class DumbReneController : MonoBehaviour {

	public enum ReneState
	{
		Walking,
		Idle,
		PickedUp,
		Dead,
		Lived
	}
	private ReneState reneState;
	public ReneState CurrentReneState { get { return reneState; } }
	public void DisableCharacter()
	{
		gameObject.SetActive(false);
	}
	public MouseDrag mouseDrag;
	private SkeletonAnimation skeletonAnimation;

	public float xPositionToIdle;
	private bool inDeadZone;

	[SerializeField]
	private AudioSource stepAudio;
	[SerializeField]
	private AudioSource angryAudio;
	public void Awake()
	{
		// Subscribing in Awake requires mouseDrag to be assigned before this object wakes.
		mouseDrag.DragStart += OnDragStart;
		mouseDrag.DragEnd += OnDragEnd;
		skeletonAnimation = GetComponent<SkeletonAnimation>();
	}
	public void Start() {
		// A random start time keeps several characters started together from stepping in lockstep.
		skeletonAnimation.state.SetAnimation(0, "Walk", true).time = Random.Range(0f,1f);

		stepAudio.loop = true;
		// The offset is a fraction of the clip length; for example, 0.5 on a 2-second clip starts
		// playback at 1 s.
		stepAudio.time = Random.Range(0f,1f) * stepAudio.clip.length;
		stepAudio.Play();
	}

	public float ReneSpeed = 5f;

	public void Update () {
		if(reneState == ReneState.Walking)
		{
			transform.Translate(new Vector3(-ReneSpeed,0,0) * Time.deltaTime);
			if(transform.position.x < xPositionToIdle)
			{
				reneState = ReneState.Idle;
				skeletonAnimation.state.SetAnimation(0, "Idle", true);
				stepAudio.Stop();
			}
		}
		else if(reneState == ReneState.PickedUp)
		{
			var pos =  Input.mousePosition;
			pos = Camera.main.ScreenToWorldPoint(pos);
			// The character moves only when the cursor's world x is right of it, so it can be
			// dragged right but never back left. Cursor positions past the right screen edge are
			// ignored.
			if(pos.x > transform.position.x)
			{
				if(Input.mousePosition.x < Screen.width)
				{
					gameObject.transform.position = new Vector3(pos.x, transform.position.y, transform.position.z);
				}
			}
		}
	}

	public void ContainerDidBoing()
	{
		// This runs in any state, so a character that is being held or idling is also judged by
		// the dead-zone flag.
		if(inDeadZone)
		{
			reneState = ReneState.Dead;
			gameObject.SetActive(false);
		}
		else
		{
			reneState = ReneState.Lived;
			skeletonAnimation.state.SetAnimation(0, "Idle", true);
			stepAudio.Stop();
		}
	}

	public void OnDragStart()
	{
		// Only a walking or idle character can be picked up; Dead and Lived ignore drags.
		if(reneState == ReneState.Walking || reneState == ReneState.Idle)
		{
			skeletonAnimation.state.SetAnimation(0, "Idle", true);
			reneState = ReneState.PickedUp;
			stepAudio.Stop();
			angryAudio.Play();
		}

	}

	public void OnDragEnd()
	{
		if(reneState == ReneState.PickedUp)
		{
			skeletonAnimation.state.SetAnimation(0, "Walk", true);
			reneState = ReneState.Walking;
			// Walking resumes with the step sound from its start rather than from the random
			// offset.
			stepAudio.time = 0;
			stepAudio.Play();
		}
	}

	public void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.name == "SuspendedCrane")
		{
			inDeadZone = true;
		}
	}
	public void OnTriggerExit2D(Collider2D coll)
	{
		if(coll.gameObject.name == "SuspendedCrane")
		{
			inDeadZone = false;
		}
	}
}
