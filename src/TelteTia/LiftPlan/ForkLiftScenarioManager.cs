/*
 * Connects the lift-plan Planning to the shared ScenarioManager. Once Planning is injected, it
 * listens for plan creation, completion and mistakes. Start sets the container count from the
 * difficulty, capped at 5, and asks the planning to build the plan, which raises ScenarioStarted.
 * Completion reports success; a mistake, or the level timer reaching zero, reports failure. Each
 * result passes 2f to ScenarioManager, raises ScenarioEnded and removes the listeners.
 */
using Zenject;
using UnityEngine;

namespace TelteTia.LiftPlan
{
    public class ForkLiftScenarioManager: MonoBehaviour
    {
        public ScenarioManager ScenarioManager;

        private Planning planning;

        [SerializeField] 
        private int numberOfContainers;
        private bool scenarioEnded;

        [PostInject]
        public void InjectPlanning([Inject] Planning planning)
        {
            this.planning = planning;
            // AddListeners must run before CreatePlanning in Start, or the PlanningCreated event
            // raised there would reach no StartScenario handler.
            AddListeners();
        }

        public event ScenarioStarted ScenarioStarted;

        public event ScenarioEnded ScenarioEnded;

        public void StartScenario()
        {
            if(ScenarioStarted != null) {
                ScenarioStarted.Invoke();
            }
        }

        public void EndScenario(ScenarioResult scenarioResult)
        {
            if(ScenarioEnded != null) {
                ScenarioEnded.Invoke(scenarioResult);
            }
            // This is set after listeners are notified. Update checks it, so the timeout cannot
            // fire again after any result.
            scenarioEnded = true;
        }

        private void PlanningDone()
        {
            EndScenario(ScenarioResult.Success);
            ScenarioManager.ScenarioSucceded(2f);
            RemoveListeners();
        }

        private void OutOfTime()
        {
            EndScenario(ScenarioResult.OutOfTime);
            ScenarioManager.ScenarioFailed(2f);
            RemoveListeners();
        }

        private void WrongContainerSelected()
        {
            EndScenario(ScenarioResult.Failed);
            ScenarioManager.ScenarioFailed(2f);
            RemoveListeners();
        }
        
        private void Start()
        {
            try
            {
                // Max number of containers is 5
                numberOfContainers = Mathf.Min(5, (int) ScenarioManager.gameSessionService.Difficulty);
            }
            catch (System.Exception e)
            {
                // If the session cannot be read, the serialized numberOfContainers value is used
                // unchanged.
                Debug.Log(e);
                // debug mode
            }
            // Example: a difficulty of 7 gives 5 containers, and a difficulty of 3 gives 3.
            planning.CreatePlanning(numberOfContainers);
        }

        private void Update()
        {
            if (scenarioEnded)
            {
                return;
            }
            
            // Time is read from the level session each frame rather than counted locally.
            if (ScenarioManager.levelSessionService.TimeLeft <= 0)
            {
                OutOfTime();
            }
        }

        private void AddListeners()
        {
            planning.PlanningDone += PlanningDone;
            planning.PlanningCreated += StartScenario;
            planning.PlanningMistake += WrongContainerSelected;
        }

        private void RemoveListeners()
        {
            planning.PlanningDone -= PlanningDone;
            planning.PlanningCreated -= StartScenario;    
            planning.PlanningMistake -= WrongContainerSelected;
        }
    }
}
