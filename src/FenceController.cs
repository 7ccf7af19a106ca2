/*
 * Implements a draggable piece. A click while Idle or while returning makes it follow the cursor.
 * A release within 3 units of Target snaps it there, marks it Completed and raises Done; any other
 * release sends it sliding back to where it stood at Start. OnMouseDown ignores Completed, so that
 * state is final.
 */
using System;
using UnityEngine;

public class FenceController : MonoBehaviour
{
    public GameObject Target;
    Vector3 StartPoint;
    public event EventHandler Done;

    public enum FenceState
    {
        Idle,
        Dragging,
        MovingToStartPoint,
        Completed
    }
    public FenceState CurrentFenceState;

    public AudioSource pickup;
    public void Start()
    {
        StartPoint = transform.position;
    }
    public void Update()
    {
        if (CurrentFenceState == FenceState.Idle)
        {

        }
        else if (CurrentFenceState == FenceState.Dragging)
        {
            var pos = Input.mousePosition;
            pos = Camera.main.ScreenToWorldPoint(pos);
            transform.position = new Vector3(pos.x, pos.y, transform.position.z);
        }
        else if (CurrentFenceState == FenceState.MovingToStartPoint)
        {
            // The piece moves up to 2 units each frame regardless of frame time, and snaps into
            // place once closer than 0.1.
            transform.position = Vector3.MoveTowards(transform.position, StartPoint, 2);
            if (Vector3.Distance(transform.position, StartPoint) < 0.1)
            {
                transform.position = StartPoint;
            }
        }
    }
    public void OnMouseDown()
    {
        if (CurrentFenceState == FenceState.Idle || CurrentFenceState == FenceState.MovingToStartPoint)
        {
            CurrentFenceState = FenceState.Dragging;
            pickup.Play();
        }
    }
    public void OnMouseUp()
    {
        if(CurrentFenceState == FenceState.Dragging)
        {
            pickup.Play();
            if (Vector3.Distance(Target.transform.position, transform.position) < 3)
            {
                // Done is raised before the snap and state change, so handlers that read
                // CurrentFenceState during Done still see Dragging.
                InvokeDone();
                transform.position = Target.transform.position;
                CurrentFenceState = FenceState.Completed;
            }
            else
            {
                CurrentFenceState = FenceState.MovingToStartPoint;
            }
        }

    }
    public void InvokeDone()
    {
        if (Done != null)
            Done(this, new EventArgs());
    }
}
