/*
 * Decides the outcome of the phone scenario each frame. While playing, it starts the alarm once
 * less than one second of level time is left. It fails if any registered phoning character is dead
 * and succeeds once the forklift reports Done. The outcome is stored in scenarioState and reported
 * to ScenarioManager on a later frame, after which the state is Done.
 */
using UnityEngine;
using TelteTia;
using System.Collections.Generic;

public class PhoneScenarioManager : MonoBehaviour
{
    public ScenarioManager ScenarioManager;
    public AlarmController AlarmController;
    public ForkLiftController ForkLiftController;

    public enum ScenarioState
    {
        Playing,
        Failed,
        Success,
        Done
    }

    private ScenarioState scenarioState = ScenarioState.Playing;
    private List<RenePhoningController> renePhoningControllers = new List<RenePhoningController>();

    public void RegisterRene(RenePhoningController renePhoningController)
    {
        renePhoningControllers.Add(renePhoningController);
    }

    public void Update()
    {
        if (this.scenarioState == ScenarioState.Playing)
        {
            if (ScenarioManager.levelSessionService.TimeLeft < 1 && !AlarmController.IsStarted)
                AlarmController.StartAlarm();

            bool failed = false;
            foreach (RenePhoningController r in renePhoningControllers)
            {
                if (r.IsDead)
                {
                    failed = true;
                    break;
                }
            }


            // Death is checked before the forklift, so a death in the same frame the forklift
            // finishes still counts as failure.
            if (failed)
            {
                scenarioState = ScenarioState.Failed;
                return;
            }
            if (ForkLiftController.State == ForkLiftController.ForkliftState.Done)
            {
                scenarioState = ScenarioState.Success;
                return;
            }
        }

        // Runs on the frame after the state changes, because the Playing branch returns. Moving to
        // Done means the outcome is reported once.
        if (scenarioState == ScenarioState.Failed)
        {
            ScenarioManager.ScenarioFailed(2f);
            scenarioState = ScenarioState.Done;
        }

        if (scenarioState == ScenarioState.Success)
        {
            ScenarioManager.ScenarioSucceded(2f);
            scenarioState = ScenarioState.Done;

        }
    }
}
