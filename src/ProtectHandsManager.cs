/*
 * Runs the glove-and-button scenario by listening for the gloves being put on and for the button
 * press. The first press ends the scenario: the glove ending and success if the gloves are on,
 * otherwise the shock ending and failure. Running out of level time before a press also gives the
 * shock ending and failure.
 */
using UnityEngine;
using TelteTia;

public class ProtectHandsManager : MonoBehaviour
{
    public ScenarioManager ScenarioManager;
    public GloveController GloveController;
    public ButtonController ButtonController;

    bool isGloveOn = false;
    private bool scenarioEnded;

    void Start()
    {
        this.GloveController.PutGlovesOn += OnPutGlovesOn;
        this.ButtonController.ButtonPressed += OnButtonPressed;
    }

    void OnButtonPressed()
    {
        // ButtonController sets this flag only after raising the event, so the first press gets
        // past this check and later presses return here.
        if (this.ButtonController.IsButtonPressed)
        {
            return;
		}

        if (scenarioEnded)
        {
            return;
        }
		
        if (isGloveOn)
        {
            ButtonController.StartGloveEnding();
            ScenarioManager.ScenarioSucceded(4f);
            scenarioEnded = true;
        }
        else
        {
            ButtonController.StartHandEnding();
            ScenarioManager.ScenarioFailed(4f);
            scenarioEnded = true;
        }
    }

    public void Update()
    {
        if (scenarioEnded)
        {
            return;
        }

        if (ScenarioManager.levelSessionService.TimeLeft <= 0)
        {
            this.ButtonController.StartHandEnding();
            this.ScenarioManager.ScenarioFailed(4f);
            this.scenarioEnded = true;
            return;
        }
    }

    void OnPutGlovesOn()
    {
        isGloveOn = true;
    }
}
