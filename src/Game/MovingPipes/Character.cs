/*
 * Drives one draggable character through a small state machine of Idle, Walking, Dragging, Dead
 * and Alive. When an idle character is away from targetPosition, it switches to Walking and moves
 * toward it at speed units per second, returning to Idle on arrival. MouseDrag's DragStart and
 * DragEnd events move it into and out of Dragging, during which it follows the mouse in x and y.
 * BlowBack and Celebrate detach those handlers and end any drag, leaving the character in a state
 * that Update does not move. Trigger contacts with an object named MovingPipes set InDeadZone.
 */
using UnityEngine;
using Spine.Unity;

namespace Game.MovingPipes
{
    public class Character : MonoBehaviour
    {
        [SerializeField] 
        private Vector3 targetPosition;
        [SerializeField] 
        private float speed;
        [SerializeField]
        private AudioSource Drag;
        [SerializeField]
        private AudioSource Drop;
        
        /// <summary>
        /// True while the character overlaps a collider whose object is named MovingPipes.
        /// </summary>
        private bool inDeadZone;
        public bool InDeadZone { get { return inDeadZone; } }
        private MouseDrag mouseDrag;
        private CharacterState state = CharacterState.Idle;
        
        public void OnDrawGizmos()
        {
            Gizmos.DrawSphere(targetPosition, 0.5f);
        }
        
        private void Awake()
        {
            mouseDrag = GetComponent<MouseDrag>();
            // These are subscribed in Awake so the handlers exist before any drag. BlowBack and
            // Celebrate remove them again.
            mouseDrag.DragStart += OnDragStart;
            mouseDrag.DragEnd += OnDragEnd;
        }

        private void OnDragEnd()
        {
            Drop.Play();
            // Returning to Idle lets the next Update choose Walking again if the character was
            // dropped more than 0.1 away from the target.
            state = CharacterState.Idle;
        }

        private void OnDragStart()
        {
            Drag.Play();
            var skeletonAnimation = GetComponentInChildren<SkeletonAnimation>();
            skeletonAnimation.state.SetAnimation(0, "Panic", true);
            state = CharacterState.Dragging;
        }
    
        void Update()
        {
            // 0.1 is the arrival tolerance. MoveTowards stops exactly on the target, so once the
            // target is reached the distance stays below it.
            if (Vector3.Distance(transform.position, targetPosition) > 0.1f)
            {
                // Only Idle switches to Walking. A Dragging character keeps following the mouse
                // even while it is away from the target.
                if (state == CharacterState.Idle)
                {
                    var skeletonAnimation = GetComponentInChildren<SkeletonAnimation>();
                    skeletonAnimation.state.SetAnimation(0, "Walking", true);
                    state = CharacterState.Walking;
                }
            }
            else
            {
                if (state == CharacterState.Walking)
                {
                    var skeletonAnimation = GetComponentInChildren<SkeletonAnimation>();
                    skeletonAnimation.state.SetAnimation(0, "Idle", true);
                    state = CharacterState.Idle;
                }
            }

            if (state == CharacterState.Walking)
            {
                transform.position = Vector3.MoveTowards(transform.position, targetPosition, speed * Time.deltaTime);
                // Turns the character so its up axis points from targetPosition toward the
                // character, that is, away from the target.
                transform.up = Vector3.Normalize(transform.position - targetPosition);
            }
            else if (state == CharacterState.Idle)
            {
                transform.up = Vector3.Normalize(transform.position - targetPosition);
            }
            else if (state == CharacterState.Dragging)
            {
                Vector3 mousePosition = Input.mousePosition;
                mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
                // ScreenToWorldPoint returns a z tied to the camera, so the character's own z is
                // kept and only x and y follow the pointer.
                transform.position = new Vector3(mousePosition.x, mousePosition.y, transform.position.z);
                transform.up = Vector3.Normalize(transform.position - targetPosition);
            }
            else if (state == CharacterState.Dead)
            {
                
            }
        }

        public void BlowBack()
        {
            mouseDrag.DragStart -= OnDragStart;
            mouseDrag.DragEnd -= OnDragEnd;
            // An active drag is ended through OnDragEnd, so the drop sound plays before the state
            // is overwritten below.
            if (mouseDrag.IsDragging)
            {
                OnDragEnd();
            }
            var skeletonAnimation = GetComponentInChildren<SkeletonAnimation>();
            skeletonAnimation.state.SetAnimation(0, "Falling", false);
            // The Dead branch in Update is empty, so the falling animation plays in place.
            state = CharacterState.Dead;
        }

        public void Celebrate()
        {
            mouseDrag.DragStart -= OnDragStart;
            mouseDrag.DragEnd -= OnDragEnd;
            if (mouseDrag.IsDragging)
            {
                OnDragEnd();
            }
            var skeletonAnimation = GetComponentInChildren<SkeletonAnimation>();
            skeletonAnimation.state.SetAnimation(0, "Panic", true);
            // Alive matches no branch in Update, so the character stays where it is while the
            // animation loops.
            state = CharacterState.Alive;
        }

        public void OnTriggerEnter2D(Collider2D coll) {
            if(coll.gameObject.name == "MovingPipes") {
                inDeadZone = true;
            }
        }
        
        public void OnTriggerExit2D(Collider2D coll) {
            if(coll.gameObject.name == "MovingPipes") {
                inDeadZone = false;
            }
        }
    }
}
