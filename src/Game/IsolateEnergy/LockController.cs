/*
 * Moves a padlock through a small set of states. A mouse press while the lock is on the hook or
 * returning picks it up. Update then follows the cursor while dragging and otherwise glides the
 * lock back to its start point. Releasing it either snaps it onto the nearest unlocked button
 * within SnapDistance and locks that button, or sends it home. Disable turns the collider off, so
 * no further press reaches the lock.
 */
using System.Linq;
using UnityEngine;

namespace Game.IsolateEnergy
{
    /// <summary>
    /// A padlock dragged from its hook: dropped within SnapDistance of an unlocked button it locks
    /// that button, dropped elsewhere it goes back to the hook.
    /// </summary>
    public class LockController : MonoBehaviour
    {
        public float SnapDistance = 1.5f;
        private LockState state;
        private Vector3 startPoint;

        public void Start()
        {
            // The hook is wherever the lock sits when Start runs, and moving it later does not
            // change where it returns.
            startPoint = transform.position;
        }

        public void Update()
        {
            if (state == LockState.Dragging)
            {
                Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // Keeps the lock's own z rather than the depth that ScreenToWorldPoint derives
                // from the camera.
                transform.position = new Vector3(pos.x, pos.y, transform.position.z);
            }
            else if (state == LockState.MovingToStartPoint)
            {
                transform.position = Vector3.MoveTowards(transform.position, startPoint, 10f * Time.deltaTime);
                // MoveTowards never overshoots, so once the lock is within 0.1 it is placed
                // exactly on startPoint and counts as back on the hook.
                if (Vector3.Distance(transform.position, startPoint) < 0.1f)
                {
                    transform.position = startPoint;
                    state = LockState.OnHook;
                }
            }
        }

        public void OnMouseDown()
        {
            // A lock can be grabbed again mid-return, but a Placed lock ignores presses.
            if (state == LockState.OnHook || state == LockState.MovingToStartPoint)
            {
                state = LockState.Dragging;
            }
        }

        public void OnMouseUp()
        {
            if (state != LockState.Dragging)
            {
                return;
            }
            // Only unlocked buttons are considered, nearest first; with none left, FirstOrDefault
            // gives null.
            ButtonController button = FindObjectsOfType<ButtonController>()
                .Where(b => !b.IsLocked)
                .OrderBy(b => Vector3.Distance(b.transform.position, transform.position))
                .FirstOrDefault();
            // For example, with SnapDistance 1.5 a button at 1.2 takes the lock, while one at 2.0
            // sends it back.
            if (button != null && Vector3.Distance(button.transform.position, transform.position) < SnapDistance)
            {
                transform.position = button.transform.position;
                state = LockState.Placed;
                button.Lock();
            }
            else
            {
                state = LockState.MovingToStartPoint;
            }
        }

        /// <summary>
        /// The lock can no longer be taken; one in the hand goes back to its hook.
        /// </summary>
        public void Disable()
        {
            // With the collider off, no new press reaches the lock, and a placed lock stays where
            // it is.
            GetComponent<Collider2D>().enabled = false;
            if (state == LockState.Dragging)
            {
                state = LockState.MovingToStartPoint;
            }
        }
    }
}
