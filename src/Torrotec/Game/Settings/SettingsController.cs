using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Torrotec.Framework;
using Torrotec.Framework.Business;
using Zenject;

namespace Torrotec.Game.Settings
{
    /// <summary>
    /// Settings controller
    /// </summary>
    public class SettingsController : MonoBehaviour
    {
        /// <summary>
        /// Music toggle
        /// </summary>
        [SerializeField]
        private IOSToggle musicToggle = null;

        /// <summary>
        /// Sound effects toggle
        /// </summary>
        [SerializeField]
        private IOSToggle soundEffectsToggle = null;

        /// <summary>
        /// Back button
        /// </summary>
        [SerializeField]
        private Button backButton = null;

        /// <summary>
        /// Scene preloader
        /// </summary>
        private ScenePreloader scenePreloader = null;

        /// <summary>
        /// The transition
        /// </summary>
        private ITransition transition = null;

        /// <summary>
        /// The configuration service instance
        /// </summary>
        private ConfigurationService configurationService = null;

        /// <summary>
        /// Inject dependencies
        /// </summary>
        [PostInject]
        public void Inject(
            ScenePreloadingService scenePreloadingService,
            ITransition transition,
            ConfigurationService configurationService)
        {
            // Preloading of the main menu starts here, so it can load while the player is still on
            // this screen.
            scenePreloader = scenePreloadingService.GetScenePreloader();
            this.transition = transition;
            this.configurationService = configurationService;

            // Inspector fields are checked during injection, so a missing reference throws before
            // any handler is attached.
            SetupMusicToggle();
            SetupSoundEffectsToggle();
            SetupBackButton();

            // This is subscribed before the back button can play the transition, so its end is
            // never missed.
            transition.TransitionEnd += OnTransitionEnd;
            scenePreloader.AddScene("MainMenu");
            // The settings scene is marked for disposal, so presenting the main menu replaces it.
            scenePreloader.AddSceneToDispose("Settings");
            scenePreloader.Load();
        }

        /// <summary>
        /// on music tooggled
        /// </summary>
        /// <param name="status"></param>
        public void OnMusicToggled(bool status)
        {
            // These keys must match the ones read in SetupMusicToggle, or the saved state will not
            // be restored.
            configurationService.SetValue<bool>("Settings", "Music", status);
        }

        /// <summary>
        /// on sound effects toogled
        /// </summary>
        /// <param name="status"></param>
        public void OnSoundEffectsToggled(bool status)
        {
            configurationService.SetValue<bool>("Settings", "Sound Effects", status);
        }

        /// <summary>
        /// on back button clicked
        /// </summary>
        public void OnBackButtonClicked()
        {
            // This only starts the transition. The scene switch waits for OnTransitionEnd.
            transition.Play();
        }

        /// <summary>
        /// Sets up the music toggle
        /// </summary>
        private void SetupMusicToggle()
        {
            if (musicToggle == null)
                throw new NullReferenceException("Music Toggle is not set in the inspector.");

            // The stored value is applied before the listener is added, so restoring it is never
            // written back as a change.
            musicToggle.SetInstant(configurationService.GetValue<bool>("Settings", "Music"));
            musicToggle.onValueChanged.AddListener(isOn =>
            {
                OnMusicToggled(isOn);
            });
        }

        /// <summary>
        /// Sets up the sound effects toggle
        /// </summary>
        private void SetupSoundEffectsToggle()
        {
            if (soundEffectsToggle == null)
                throw new NullReferenceException("SoundEffects Toggle is not set in the inspector.");

            soundEffectsToggle.SetInstant(configurationService.GetValue<bool>("Settings", "Sound Effects"));
            soundEffectsToggle.onValueChanged.AddListener(isOn =>
            {
                OnSoundEffectsToggled(isOn);
            });
        }

        /// <summary>
        /// Sets up the back button
        /// </summary>
        private void SetupBackButton()
        {
            if (backButton == null)
                throw new NullReferenceException("Back Button is not set in the inspector.");

            backButton.onClick.AddListener(() =>
            {
                OnBackButtonClicked();
            });
        }

        /// <summary>
        /// Called when transition ended
        /// </summary>
        private void OnTransitionEnd()
        {
            // Unsubscribing first means the handler runs once per back press, so a later end of
            // the transition does not present again.
            transition.TransitionEnd -= OnTransitionEnd;

            // This is subscribed before Present, so a completion raised during the call is still
            // caught.
            scenePreloader.PresentingDone += OnPresentingDone;
            scenePreloader.Present();
        }

        /// <summary>
        /// Called when presenting complete
        /// </summary>
        private void OnPresentingDone()
        {
            scenePreloader.PresentingDone -= OnPresentingDone;

            // The transition is only reversed after the new scene is presented.
            transition.Reverse();
        }
    }
}
