/*
 * Walks a character to TargetPosition unless the fence is completed first. Reaching the target
 * starts the Falling animation, hides the shadow and sets WalkSpeed to 0.2. From then on that
 * value marks the fall, and Update also sinks the character 2 units per second. isFalling lets the
 * walk keep running after the fence completes once the fall has begun.
 */
using UnityEngine;

public class HoleRene : MonoBehaviour
{

    public float WalkSpeed = 2;
    public Vector3 TargetPosition;
    public FenceController FenceController;
    public bool isFalling;

    public void Start()
    {
        FenceController.Done += FenceController_Done;
    }

    void FenceController_Done(object sender, System.EventArgs e)
    {
        // Once the fence is done, Update stops walking, so the character stays in this looping
        // Idle.
        GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "Idle", true);
    }
    public void Update()
    {
        if (FenceController.CurrentFenceState == FenceController.FenceState.Completed && isFalling == false)
            return;
        Walking();
        // The exact compare works because WalkSpeed is assigned this same literal on arrival.
        if(WalkSpeed == 0.2f)
        {
            transform.Translate(0, -2 * Time.deltaTime, 0);
        }
    }


    private void Walking()
    {
        GetComponent<Spine.Unity.SkeletonAnimation>().skeleton.SetAttachment("Body_Clothes_Vest", null);
        transform.position = Vector3.MoveTowards(this.transform.position, TargetPosition, WalkSpeed * Time.deltaTime);
        // The speed check keeps the arrival branch from firing again while the character falls.
        if (Vector3.Distance(transform.position, TargetPosition) < 0.1f && WalkSpeed != 0.2f)
        {
            isFalling = true;
            transform.position = TargetPosition;
            GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "Falling", false);
			transform.FindChild("Shadow").GetComponent<SpriteRenderer>().enabled = false;
			WalkSpeed = 0.2f;
        }
    }
}
