/*
 * Waits until the fence is Completed, then moves the character toward EndPoint at ClimbSpeed units
 * per second. On arrival it snaps there, loops Idle at time scale 1 and sets done, after which
 * Update does nothing.
 */
using UnityEngine;

public class ReneClimbingController : MonoBehaviour
{
    public FenceController FenceController;

    public float ClimbSpeed = 2;
    public Vector3 EndPoint;
    bool done = false;
    void Update()
    {
        if(done)
        {
            return;
        }
        if (FenceController.CurrentFenceState == FenceController.FenceState.Completed)
        {
            transform.position = Vector3.MoveTowards(transform.position, EndPoint, ClimbSpeed * Time.deltaTime);
            if(Vector3.Distance(transform.position, EndPoint) < 0.1f)
            {
                transform.position = EndPoint;

                GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "Idle", true);
                GetComponent<Spine.Unity.SkeletonAnimation>().timeScale = 1;
                done = true;
            }
        }
    }

}
