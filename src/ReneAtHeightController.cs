/*
 * Runs a worker as a state machine. In Walking it moves to TargetPosition; in Fixing it counts
 * WorkTime down. When the work time runs out, the outcome depends on whether Secure was called. A
 * secured worker goes to Survive, with the hang sound, the Falling animation and a drop of 2
 * units. An unsecured worker goes to Dead, with a splat and a drop of 5 units. Both outcomes
 * disable the collider and raise ReneDone. Update has no branch for Idle.
 */
using System;
using UnityEngine;

public class ReneAtHeightController : MonoBehaviour, IReneAtHeightController
{

	public enum ReneState
	{
		Idle,
        Walking,
        Fixing,
        Dead,
        Survive,
    }
	/// <summary>
	/// The worker starts in Walking, so Update moves it from the first frame.
	/// </summary>
	public ReneState reneState = ReneState.Walking;
	public Vector3 TargetPosition;

    private bool isSecured;
    public event EventHandler ReneDone;
    public bool IsSecured
    {
        get { return isSecured; }
    }

    public AudioSource VestOn;
    public AudioSource Die;
    public AudioSource Hang;
    public AudioSource Walk;
    public AudioSource Fix;
    public float WalkSpeed = 2;
    /// <summary>
    /// Fixing consumes WorkTime; for example, 2 gives two seconds of work after arrival before the
    /// outcome.
    /// </summary>
    public float WorkTime = 2;

	public void Start()
	{
        Walk.Play();
	}
	public void Secure()
	{
        VestOn.Play();
        GetComponent<Spine.Unity.SkeletonAnimation>().skeleton.SetAttachment("Body_Clothes_Vest", "Body_Clothes_Vest");
		isSecured = true;
	}

    /// <summary>
    /// Dieing and Surviving share this countdown, so either drop begins 1 second after the outcome
    /// is chosen.
    /// </summary>
    private float waitTimeForFall = 1;
	public void Update()
	{
		if(reneState == ReneState.Walking)
		{
				Walking();
		} else if ( reneState == ReneState.Fixing){
			
				Fixing();
			} else if ( reneState == ReneState.Survive ) {
			
			Surviving();
		} else if  ( reneState == ReneState.Dead ) {
			
			Dieing();
		}
	}

	void Dieing()  {
        // After the wait, the worker moves at a constant 9.81 units per second toward 5 units
        // below the target; for example, a target at y 10 stops at y 5.
        waitTimeForFall -= Time.deltaTime;
        
        if (waitTimeForFall <= 0)
            transform.position = Vector3.MoveTowards(transform.position, TargetPosition-new Vector3(0,5,0), 9.81f*Time.deltaTime);
	}
	void Surviving()  {
        waitTimeForFall -= Time.deltaTime;
        if (waitTimeForFall <= 0)
            transform.position = Vector3.MoveTowards(transform.position, TargetPosition - new Vector3(0, 2, 0), 9.81f * Time.deltaTime);
	}
	void Fixing() {
        // The vest attachment is reapplied every frame so the skeleton matches isSecured.
        if (!isSecured)
        {
            GetComponent<Spine.Unity.SkeletonAnimation>().skeleton.SetAttachment("Body_Clothes_Vest", null);
        } else
        {
            GetComponent<Spine.Unity.SkeletonAnimation>().skeleton.SetAttachment("Body_Clothes_Vest", "Body_Clothes_Vest");
        }
		WorkTime -= Time.deltaTime;
        if(WorkTime <= 0)
        {
            // Leaving Fixing in both branches ensures this block and InvokeDone run only once.
            GetComponent<Collider2D>().enabled = false;

            if (isSecured)
            {
                Fix.Stop();
                Hang.PlayDelayed(1.2f);
				reneState = ReneState.Survive;

                GetComponent<Spine.Unity.SkeletonAnimation>().skeleton.SetAttachment("Body_Clothes_Vest", "Body_Clothes_Vest");
                GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "Falling", false);
                InvokeDone();
            }
            else
            {
                Fix.Stop();
                Die.PlayDelayed(1.5f);
                reneState = ReneState.Dead;

				GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "Splat", false);
                InvokeDone();
            }
        }
	}
    public void InvokeDone()
    {
        if (ReneDone != null)
            ReneDone(this, new EventArgs());
    }

    private void Walking()
    {
        if (!isSecured)
        {
            GetComponent<Spine.Unity.SkeletonAnimation>().skeleton.SetAttachment("Body_Clothes_Vest", null);
        }
        else
        {
            GetComponent<Spine.Unity.SkeletonAnimation>().skeleton.SetAttachment("Body_Clothes_Vest", "Body_Clothes_Vest");
        }
		transform.position = Vector3.MoveTowards(this.transform.position, TargetPosition, WalkSpeed * Time.deltaTime);
		// On arrival the worker snaps to the target, loops the Fixing animation, hides the shadow
		// and swaps the walk sound for the fixing sound.
		if(Vector3.Distance(transform.position, TargetPosition) < 0.1f)
		{
			transform.position = TargetPosition;
			GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "Fixing", true);
			transform.FindChild("Shadow").GetComponent<SpriteRenderer>().enabled = false;
            Walk.Stop();
            Fix.Play();
			reneState = ReneState.Fixing;
		}
	}
}
