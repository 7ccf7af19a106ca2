/*
 * Implements a draggable vest. A click lifts it above other sprites and makes it follow the
 * cursor. On release it goes to the first target within 2.5 units whose parent's
 * IReneAtHeightController is not yet secured: the vest hides itself, calls Secure and removes that
 * target from Targets. Otherwise it slides back and can be grabbed again.
 */
using UnityEngine;
using System.Collections.Generic;

public class VestController : MonoBehaviour
{
    enum VestState
    {
        Idle,
        Dragging,
        MovingToStartPoint,
        Completed
    }
    VestState CurrentVestState;
    public List<GameObject> Targets;
    Vector3 StartPoint;
    public AudioSource grabVest;
    public void Start()
    {
        StartPoint = transform.position;
    }

    void Update()
    {
        if (CurrentVestState == VestState.Idle)
        {

        }
        else if (CurrentVestState == VestState.Dragging)
        {
            var pos = Input.mousePosition;
            pos = Camera.main.ScreenToWorldPoint(pos);
            transform.position = new Vector3(pos.x, pos.y, transform.position.z);
        }
        else if (CurrentVestState == VestState.MovingToStartPoint)
        {
            // Like the fence, the vest returns up to 2 units per frame and snaps into place within
            // 0.1.
            transform.position = Vector3.MoveTowards(transform.position, StartPoint, 2);
            if (Vector3.Distance(transform.position, StartPoint) < 0.1)
            {
                transform.position = StartPoint;
            }
        }
    }
    public void OnMouseDown()
    {
        if (CurrentVestState == VestState.Idle || CurrentVestState == VestState.MovingToStartPoint)
        {
            CurrentVestState = VestState.Dragging;
            // Sorting order 50 while dragged keeps the vest drawn on top; it drops back to 10 on
            // release.
            GetComponent<SpriteRenderer>().sortingOrder = 50;
            grabVest.Play();
        }
    }
    public void OnMouseUp()
    {
        if (CurrentVestState == VestState.Dragging)
        {
            GetComponent<SpriteRenderer>().sortingOrder = 10;
            GameObject itemToRemove = null;
            // The first unsecured target in range takes the vest; with none the vest goes back.
            foreach (var target in Targets)
            {
                // Each target's parent must carry an IReneAtHeightController.
                if (Vector3.Distance(target.transform.position, transform.position) < 2.5f && !target.transform.parent.GetComponent<IReneAtHeightController>().IsSecured)
                {
                    gameObject.SetActive(false);
                    target.transform.parent.GetComponent<IReneAtHeightController>().Secure();
                    itemToRemove = target;

                    CurrentVestState = VestState.Completed;
                    break;
                }
                else
                {
                    // A non-matching target sets the return state, but a later match overrides it
                    // before the break. With an empty Targets list no branch runs and the state
                    // stays Dragging.
                    CurrentVestState = VestState.MovingToStartPoint;
                }
            }
            if (itemToRemove != null)
            {
                Targets.Remove(itemToRemove);
            }
        }
    }

}
