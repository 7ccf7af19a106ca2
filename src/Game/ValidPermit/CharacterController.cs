/*
 * Lets the player drag a character onto the permit provider to hand it a permit. Whether a
 * character needs a permit is stored in its Collider2D: disabled means HasPermit, enabled means
 * NoPermit, and CharacterSpawner sets this up in Awake, before this Start reads it. A release
 * within 3 units of the provider disables the collider and shows the child "Permit" sprite. After
 * any release the character slides back to its start point and re-derives its state.
 */
using UnityEngine;

namespace Game.ValidPermit
{
	public class CharacterController : MonoBehaviour {
		private CharacterState state;
		public CharacterState State { get { return state; } }
		MouseDrag mouseDrag;
		PermitProviderController permitProvider;
		Vector3 initialPosition;
		[SerializeField]
		private AudioSource pickupSound;
		[SerializeField]
		private AudioSource putdownSound;

		public void Start()
		{
			permitProvider = FindObjectOfType<PermitProviderController>();
			mouseDrag =  GetComponent<MouseDrag>();
			mouseDrag.DragStart += OnDragStart;
			mouseDrag.DragEnd += OnDragEnd;
			initialPosition = transform.position;
			SetState();
		}
		private void SetState()
		{
			// The collider doubles as the permit flag; a character without a permit keeps it
			// enabled so it can still be dragged.
			if(!GetComponent<Collider2D>().enabled)
			{
				state = CharacterState.HasPermit;
			}
			else
			{
				state = CharacterState.NoPermit;
			}
		}
		
		private void OnDragStart()
		{
			pickupSound.Play();
			GetComponentInChildren<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "Idle", true);
		}
		private void OnDragEnd()
		{
			putdownSound.Play();
			// The animation name is cleared while the character returns; Idle is set again on
			// arrival.
			GetComponentInChildren<Spine.Unity.SkeletonAnimation>().AnimationName = null;

			if( Vector3.Distance(permitProvider.gameObject.transform.position, transform.position) < 3)
			{
				GetComponent<Collider2D>().enabled = false;
				transform.FindChild("Permit").GetComponent<SpriteRenderer>().enabled = true;
			}
			// This runs whether or not the permit was given, so every drop returns the character
			// home.
			state = CharacterState.ReturningToPosition;
		}
		private void Update()
		{
			if(state == CharacterState.ReturningToPosition)
			{
				// The character moves at 10 units per second and snaps into place once within 0.1
				// units, then reads the collider again.
				transform.position = Vector3.MoveTowards(transform.position, initialPosition, 10f*Time.deltaTime);
				if(Vector3.Distance(transform.position, initialPosition) < 0.1f)
				{
					GetComponentInChildren<Spine.Unity.SkeletonAnimation>().timeScale = 1f;
					GetComponentInChildren<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "Idle", true);
					transform.position = initialPosition;
					SetState();
				}
			}
			// While dragging, the character follows the cursor in x and y and keeps its own z.
			if(mouseDrag.IsDragging)
			{
				var pos =  Input.mousePosition;
				pos = Camera.main.ScreenToWorldPoint(pos);
				transform.position = new Vector3(pos.x, pos.y, transform.position.z);
			}
		}
	}
}
