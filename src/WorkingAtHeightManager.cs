/*
 * Judges the scenario when the level timer runs out. Three flags record that the working and
 * climbing characters raised ReneDone and the fence raised Done. Easy presets the climber as
 * secured and hidden and the fence as completed; Moderate presets only the fence. Both hide the
 * "ManHole" object. nextScenarioInvoked ensures success or failure is reported once.
 */
using UnityEngine;
using TelteTia;

using Spine.Unity;

public class WorkingAtHeightManager : MonoBehaviour
{

    public TelteTia.ScenarioManager ScenarioManager;

    public ReneAtHeightController ReneAtHeightController;
    public ClimbingReneController ClimbingReneController;
    public HoleRene holeRene;
    public FenceController FenceController;
    bool reneWorking = false;
    bool reneClimbing = false;
    bool fenceDone = false;

    bool nextScenarioInvoked = false;
    public void Start()
    {
        ReneAtHeightController.ReneDone += ReneWorkingDone;
        ClimbingReneController.ReneDone += ReneClimbingDone;
        FenceController.Done += FenceDone;
        try
        {
            // Any error while reading the difficulty is swallowed, leaving the full setup in
            // place.
            if(ScenarioManager.gameSessionService.Difficulty == Torrotec.Framework.Difficulty.Easy)
            {
                // Secure runs before the climber is hidden, so IsSecured passes the final check.
                // The matching flags are set directly because those outcomes are preset.
                ClimbingReneController.Secure();
                ClimbingReneController.SkeletonAnimation.gameObject.SetActive(false);
                FenceController.CurrentFenceState = FenceController.FenceState.Completed;
                GameObject.Find("ManHole").SetActive(false);
                reneClimbing = true;
                fenceDone = true;
            } else if( ScenarioManager.gameSessionService.Difficulty == Torrotec.Framework.Difficulty.Moderate)
            {
                FenceController.CurrentFenceState = FenceController.FenceState.Completed;
                GameObject.Find("ManHole").SetActive(false);
                fenceDone = true;
            }
        } catch
        {
        }
    }
    void ReneWorkingDone(object sender, System.EventArgs e)
    {
        reneWorking = true;
    }
    void ReneClimbingDone(object sender, System.EventArgs e)
    {
        reneClimbing = true;
    }
    void FenceDone(object sender, System.EventArgs e)
    {
        fenceDone = true;
    }
    public void Update()
    {
        if(nextScenarioInvoked)
        {
            return;
        }
        if (ScenarioManager.levelSessionService.TimeLeft <= 0)
		{


            // Time running out before all three completions arrive counts as failure.
            if (reneWorking && reneClimbing && fenceDone)
            {
                // Success also requires the hole character not to have started falling.
                if(ReneAtHeightController.IsSecured && ClimbingReneController.IsSecured && FenceController.CurrentFenceState == FenceController.FenceState.Completed && holeRene.isFalling == false)
                {
                    ScenarioManager.ScenarioSucceded(2);
                }
                else
                {
                    ScenarioManager.ScenarioFailed(2);
                }
                nextScenarioInvoked = true;
            }
            else
            {
                ScenarioManager.ScenarioFailed(2);
                nextScenarioInvoked = true;
            }
		}
    }
}
