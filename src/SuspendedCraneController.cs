/*
 * Counts TimeToFall down while Lifting, then plays the fall sound and animation once. Every
 * DumbReneController gets ContainerDidBoing 0.85 s later, and the state becomes DoneFalling 1.5 s
 * after that. SuspendedCraneManager waits for DoneFalling.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class SuspendedCraneController : MonoBehaviour {

	public enum CraneState
	{
		Lifting,
		StartFalling,
		Falling,
		DoneFalling
	}

	private CraneState craneState;
	public CraneState CurCraneState { get { return craneState; } set { craneState = value; }}
	public void Start () {
		try {
			// A finite scenario time replaces the default of 3 with the time left; any error in
			// this lookup keeps the default.
			if( ScenarioManager.levelSessionService.TimeForScenario != float.PositiveInfinity)
			{
				TimeToFall = ScenarioManager.levelSessionService.TimeLeft;
			}
		} catch {
			
		}
	}
	public TelteTia.ScenarioManager ScenarioManager;
	public AudioSource FallSound;
	public float TimeToFall = 3f;
	public void Update () {
		if(craneState == CraneState.Lifting)
		{

			TimeToFall -= Time.deltaTime;
			if(TimeToFall <= 0)
			{
				craneState = CraneState.StartFalling;
			}
		}
		else if(craneState == CraneState.StartFalling)
		{
			FallSound.PlayOneShot(FallSound.clip);
			GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Falling", false);
			//then wait for the anim to finish
			craneState = CraneState.Falling;
			Invoke("BOING", 0.85f);

		}
	}

	public void BOING()
	{
		var reneControllers = FindObjectsOfType<DumbReneController>();
		foreach(var reneController in reneControllers)
		{
			reneController.ContainerDidBoing();
		}
		Invoke("DoneFalling", 1.5f);

	}
	void DoneFalling()
	{
		craneState = CraneState.DoneFalling;
	}
}
