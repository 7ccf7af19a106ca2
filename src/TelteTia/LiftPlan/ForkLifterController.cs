/*
 * Controls the fork lifter the player drags along the row of container slots. While dragging, it
 * snaps to the slot whose down position is nearest the mouse in x. While idle on the slot of the
 * planning's current container, it plays GrabandLift; Spine events named PickUp and PutDown move
 * the container, and the animation's End callback marks the item done. Releasing on any other slot
 * while containers remain calls PlanningFailed, whose PlanningMistake event plays the falling
 * animation. Initialize must run before Update, because it sets the planning, positions and
 * animation.
 */
using System.Linq;
using Spine;
using UnityEngine;
using Spine.Unity;

namespace TelteTia.LiftPlan
{
    public class ForkLifterController: MonoBehaviour
    {
        private ContainerPositions containerPositions;

        private int currentContainerSlot;

        private Planning planning;

        private ForkLifterState forkLifterState;

        private SkeletonAnimation skeletonAnimation;

        [SerializeField] 
        private AudioSource liftAudio;
        
        [SerializeField] 
        private AudioSource crashAudio;
        
        [SerializeField] 
        private AudioSource engineAudio;
        
        public void Initialize(Planning planning, ContainerPositions containerPositions)
        {
            this.containerPositions = containerPositions;
            // The slot is 0 until the factory calls SetToContainerPosition with a random slot.
            currentContainerSlot = 0;
            this.planning = planning;
            forkLifterState = ForkLifterState.Idle;
            skeletonAnimation = GetComponent<SkeletonAnimation>();
            planning.PlanningMistake += ForkLiftFailed;

            skeletonAnimation.state.SetAnimation(0, "Idle", true);
            skeletonAnimation.state.Event += OnSpineEvent;
            GetComponent<Collider2D>().enabled = true;
        }

        public void SetToContainerPosition(Container container)
        {
            currentContainerSlot = container.Nr;
            transform.position = container.DownPosition;
        }

        public void Update()
        {
            switch (forkLifterState)
            {
                case ForkLifterState.Idle: IdleState(); break;
                case ForkLifterState.Lifting: LiftState(); break;
                case ForkLifterState.Dragging: DragState(); break;
                case ForkLifterState.Falling: FallState(); break;
                default:
                    break;
            }
        }

        private void IdleState()
        {
            // This also covers the time before CreatePlanning, when the queue does not yet exist,
            // so GetCurrentContainer is not called then.
            if (planning.isPlanningDone)
            {
                return;
            }
            
            // This is checked every idle frame, so a lifter that is already on the current
            // container's slot, or dropped there, starts lifting without further input.
            if (planning.GetCurrentContainer().Nr == currentContainerSlot)
            {
                skeletonAnimation.state.SetAnimation(0, "GrabandLift", false);
                // The End handler is attached for each lift and removed in OnDoneLifting, so each
                // lift completes its item once.
                skeletonAnimation.state.End += OnDoneLifting;
                forkLifterState = ForkLifterState.Lifting;
            }
        }

        private void OnDoneLifting(Spine.AnimationState state, int trackIndex)
        {
            // Advancing the planning only after the animation ends makes GetCurrentContainer
            // return the next container on the following idle frame.
            planning.ItemInPlanningDone();
            skeletonAnimation.state.End -= OnDoneLifting;
            skeletonAnimation.state.SetAnimation(0, "Idle", true);
            forkLifterState = ForkLifterState.Idle;
            liftAudio.Stop();
        }

        private void LiftState()
        {
            //Idle state will get you out of this
        }

        private void OnSpineEvent (Spine.AnimationState state, int trackIndex, Spine.Event e) {
            if(e.Data.Name == "PickUp")
            {
                // Both events start the same lift clip, at offsets of 0.5 and 0.7 seconds.
                liftAudio.time = 0.5f;
                liftAudio.Play();
                // Both events act on the current container. It is dequeued only in OnDoneLifting,
                // so PickUp and PutDown target the same one.
                planning.GetCurrentContainer().Controller.PickUp();
            }
            else if (e.Data.Name == "PutDown") 
            {
                planning.GetCurrentContainer().Controller.PutDown();
                liftAudio.time = 0.7f;
                liftAudio.Play();
            }
        }

        private void DragState()
        {
            UnityEngine.Vector3 screenMousePos = Input.mousePosition;
            screenMousePos = Camera.main.ScreenToWorldPoint(screenMousePos);
            Container closest = containerPositions.GetAll()
                .OrderBy(lp => Mathf.Abs(screenMousePos.x - lp.DownPosition.x)).First();
            SetToContainerPosition(closest);
        }

        private void FallState()
        {
            //It will just stay like this
        }

        public void ForkLiftFailed() 
        {
            // Prevents the fall animation and crash sound from restarting on a repeated mistake.
            if(forkLifterState != ForkLifterState.Falling) {
                skeletonAnimation.state.SetAnimation(0, "Falling", false);
                crashAudio.Play();
                forkLifterState = ForkLifterState.Falling;
            }
        }

        public void OnMouseDown() 
        {
            // Drags are refused while lifting, while falling and once the plan is complete.
            if(forkLifterState == ForkLifterState.Idle && !planning.isPlanningDone) 
            {
                forkLifterState = ForkLifterState.Dragging;
            }
        }

        public void OnMouseUp() 
        {
            if (forkLifterState == ForkLifterState.Dragging)
            {
                if (!planning.isPlanningDone && planning.GetCurrentContainer().Nr != currentContainerSlot)
                {
                    // Disabling the collider stops further mouse events, so the lifter cannot be
                    // dragged again after a mistake.
                    GetComponent<Collider2D>().enabled = false;
                    planning.PlanningFailed();
                }
                forkLifterState = ForkLifterState.Idle;
            } 
        }

        private enum ForkLifterState
        {
            Idle,
            Lifting,
            Dragging,
            Falling
        }
    }
}
