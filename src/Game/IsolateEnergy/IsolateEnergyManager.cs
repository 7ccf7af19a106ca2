/*
 * Runs a timed round in which the player must lock every button in the scene before a countdown
 * ends. Each frame, Update counts the buttons that are not locked. A count of zero ends the round
 * as a success. If the countdown reaches zero while any button is still unlocked, the round fails:
 * every button switches on, the locks are disabled and the character is electrocuted. Both
 * outcomes set isComplete, so Update stops evaluating after the first result is reported.
 */
using System.Linq;
using UnityEngine;

namespace Game.IsolateEnergy
{
    public class IsolateEnergyManager: MonoBehaviour
    {
        public TelteTia.ScenarioManager ScenarioManager;
        
        private bool isComplete;
        /// <summary>
        /// Seconds remaining. This stays 5 unless the session supplies a finite scenario time in
        /// Start.
        /// </summary>
        private float timeLeft = 5f;
        
        private System.Collections.Generic.List<ButtonController> buttonControllers;
        private System.Collections.Generic.List<LockController> lockControllers;
        private CharacterController characterController;

        private void Start()
        {
            buttonControllers = FindObjectsOfType<ButtonController>().ToList();
            lockControllers = FindObjectsOfType<LockController>().ToList();
            characterController = FindObjectOfType<CharacterController>();

            // If the session service cannot be reached, the exception is swallowed and the default
            // of 5 seconds stands.
            try
            {
                if (ScenarioManager.levelSessionService.TimeForScenario != float.PositiveInfinity)
                {
                    timeLeft = ScenarioManager.levelSessionService.TimeForScenario;
                }
            }
            catch
            {
                // debug mode
            }
        }

        private void Update()
        {
            if (isComplete) return;
            var amountOfUnlockedButtons = buttonControllers.Where(l => !l.IsLocked).Count();
            // Success is checked before the timer. If the last button is locked on the same frame
            // the time runs out, the round still counts as a success.
            AreLocksSet(amountOfUnlockedButtons);
            IsOutOfTime(amountOfUnlockedButtons);
        }

        private void IsOutOfTime(int amountOfUnlockedButtons)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft <= 0f)
            {
                timeLeft = 0f;
                isComplete = true;
                // When the timer expires with zero unlocked buttons, nothing happens here, because
                // AreLocksSet has already reported success on that frame.
                if (amountOfUnlockedButtons > 0)
                {
                    buttonControllers.ForEach(b => b.SwitchOn());
                    lockControllers.ForEach(l => l.Disable());
                    characterController.Electrocute();
                    // The screen sprite lights only if the button under the object named
                    // Case_Right was left unlocked.
                    if (!GameObject.Find("Case_Right").GetComponentInChildren<ButtonController>().IsLocked)
                    {
                        GameObject.Find("ScreenOn").GetComponent<SpriteRenderer>().enabled = true;
                    }

                    ScenarioManager.ScenarioFailed(2f);
                }
            }
        }

        private void AreLocksSet(int amountOfUnlockedButtons)
        {
            if (amountOfUnlockedButtons == 0)
            {
                characterController.StartWork();
                isComplete = true;
                ScenarioManager.ScenarioSucceded(2f);
            }
        }
    }
}
