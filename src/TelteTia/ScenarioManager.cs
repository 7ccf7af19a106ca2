/*
 * Coordinates how a scenario ends and leaves its scene. After injection it starts the next level
 * when a game session is running. Scenario code reports an outcome through ScenarioFailed or
 * ScenarioSucceded, which record the result and arm a timeout that Update ticks. When the timeout
 * completes, the matching screen is queued, the level scene is marked for disposal (and the HUD
 * too on failure), and the transition plays. When the transition ends, the preloaded scenes are
 * presented, and then the transition is reversed.
 */
using UnityEngine;
using Torrotec.Framework;
using Zenject;
using TelteTia;
using Torrotec.TheWhiteBox;

namespace TelteTia
{
    public class ScenarioManager : MonoBehaviour
    {
        public TimeOutService timeOutService;
        public GameObject ScenarioRoot;

        private ScenePreloader scenePreloader;
        private ITransition transition;

        public MissionSessionService gameSessionService;
        public SubMissionSessionService levelSessionService;

        [PostInject]
        public void PostInject(ScenePreloadingService scenePreloadingService, ITransition transition, [Inject]SubMissionSessionService levelSessionService, [Inject]MissionSessionService gameSessionService, [Inject]TimeOutService timeOutService)
        {
            this.scenePreloader = scenePreloadingService.GetScenePreloader();
            this.transition = transition;
            this.gameSessionService = gameSessionService;
            this.levelSessionService = levelSessionService;
            this.timeOutService = timeOutService;

            // With no game session running, no level session is started here. The SessionRunning
            // checks in ScenarioFailed and ScenarioSucceded then decide whether results are
            // recorded.
            if (this.gameSessionService.SessionRunning)
            {
                this.levelSessionService.StartSession(this.gameSessionService.GetNextLevel());
            }

            this.transition.TransitionEnd += OnTransitionEnd;
        }

        void GotoGameOverScreen()
        {
            // Both handlers are removed first, so the timeout cannot reach either screen method a
            // second time.
            this.timeOutService.TimeOutCompleted -= GotoGameOverScreen;
            this.timeOutService.TimeOutCompleted -= GotoScenarioClearedScreen;
            this.scenePreloader.AddScene("GameOver");
            // Without a level session (a scene played alone) the level is this manager's scene.
            this.scenePreloader.AddSceneToDispose(levelSessionService.PreviousLevel != null ? levelSessionService.PreviousLevel.Scene.Name : this.gameObject.scene.name);
            // Only the game-over path disposes the HUD scene; the cleared screen keeps it.
            this.scenePreloader.AddSceneToDispose("HUD");
            this.scenePreloader.Load();
            this.transition.Play();
        }

        void GotoScenarioClearedScreen()
        {
            this.timeOutService.TimeOutCompleted -= GotoGameOverScreen;
            this.timeOutService.TimeOutCompleted -= GotoScenarioClearedScreen;
            this.scenePreloader.AddScene("ScenarioCleared");
            this.scenePreloader.AddSceneToDispose(this.levelSessionService.PreviousLevel != null ? this.levelSessionService.PreviousLevel.Scene.Name : this.gameObject.scene.name);
            this.scenePreloader.Load();
            this.transition.Play();
        }

        public void ScenarioFailed(float time = 2f)
        {
            // The level session is ended and FailLevel called only while a level session is
            // running, but the timeout below is armed either way.
            if (levelSessionService.SessionRunning)
            {
                levelSessionService.EndSession(SubMissionResult.Failed);
                gameSessionService.FailLevel();
            }

            // Swapping handlers means only the most recent outcome's screen follows when the
            // timeout completes, and only once.
            this.timeOutService.TimeOutCompleted -= GotoScenarioClearedScreen;
            this.timeOutService.TimeOutCompleted -= GotoGameOverScreen;
            this.timeOutService.TimeOutCompleted += GotoGameOverScreen;
            this.timeOutService.Set(time);
        }

        public void ScenarioSucceded(float time = 2f)
        {
            if (this.levelSessionService.SessionRunning)
            {
                this.levelSessionService.EndSession(SubMissionResult.Succeeded);
                this.gameSessionService.CompleteLevel(50);
            }

            this.timeOutService.TimeOutCompleted -= GotoGameOverScreen;
            this.timeOutService.TimeOutCompleted -= GotoScenarioClearedScreen;
            this.timeOutService.TimeOutCompleted += GotoScenarioClearedScreen;
            this.timeOutService.Set(time);
        }

        public void Update()
        {
            // Ticking here is what moves the delay armed by ScenarioFailed and ScenarioSucceded
            // toward TimeOutCompleted.
            this.timeOutService.Tick();
        }

        void OnTransitionEnd()
        {
            // Unsubscribing at once means only the first transition end presents the scenes. The
            // reverse transition started in OnPresentingDone does not present them again.
            this.transition.TransitionEnd -= OnTransitionEnd;
            this.scenePreloader.PresentingDone += OnPresentingDone;
            this.scenePreloader.Present();
        }

        void OnPresentingDone()
        {
            this.scenePreloader.PresentingDone -= OnPresentingDone;
            this.transition.Reverse();
        }
    }
}
