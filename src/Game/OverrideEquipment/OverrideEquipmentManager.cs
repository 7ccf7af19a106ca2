/*
 * Decides the override scenario from the characters' thumb states. Awake subscribes to the button
 * and to each character's change event. Each change shows or hides the extinguishers and sets a
 * character's animation, depending on whether any character is ThumbDown. The button's click then
 * scores the round: with no ThumbDown, all survive and the extinguisher runs; otherwise the flames
 * end it. If time runs out first, Update presses the button itself.
 */
using System.Collections.Generic;
using System.Linq;
using TelteTia;
using UnityEngine;
using Spine.Unity;
namespace Game.OverrideEquipment
{
    public class OverrideEquipmentManager : MonoBehaviour
    {
        /// <summary>
        /// Default seconds, replaced in Start by the session time unless that time is Infinity or
        /// reading it throws.
        /// </summary>
        private float timeLeft = 7;
        public ScenarioManager ScenarioManager;
        private bool isComplete;
        private List<CharacterController> characterControllers;
        private GameOverFlameController gameOverFlameController;
        private ButtonController buttonController;
        private ExtinguisherController extinguisherController;
        public GameObject Extinguishers;

        private void Awake()
        {
            characterControllers = FindObjectsOfType<CharacterController>().ToList();
            gameOverFlameController = FindObjectOfType<GameOverFlameController>();
            buttonController = FindObjectOfType<ButtonController>();
            extinguisherController = FindObjectOfType<ExtinguisherController>();

            buttonController.ButtonClick += OnOverrideButtonClick;

            characterControllers.ForEach(c => c.CharacterChange += OnCharacterChange);

            Extinguishers.SetActive(false);
        }

        void OnCharacterChange()
        {
            if (characterControllers.Count(c => c.State == CharacterState.ThumbDown) == 0)
            {
                GameObject.Find("Josh").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Thumbsup", true);
                Extinguishers.SetActive(true);
            }
            else
            {
                GameObject.Find("Josh").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Idle", true);
                Extinguishers.SetActive(false);
            }
        }

        /// <summary>
        /// Checks the states when the click arrives, about 0.25 s after the press, not at the
        /// moment of the press.
        /// </summary>
        void OnOverrideButtonClick()
        {
            if (characterControllers.Count(c => c.State == CharacterState.ThumbDown) == 0)
            {
                characterControllers.ForEach(c => c.Survive());
                extinguisherController.StartExtinguishing();
                ScenarioManager.ScenarioSucceded(3);
            }
            else
            {
                gameOverFlameController.StartFlaming();
                ScenarioManager.ScenarioFailed(3);
            }
        }

        private void Start()
        {
            try
            {
                if (ScenarioManager.levelSessionService.TimeForScenario != Mathf.Infinity)
                {
                    timeLeft = ScenarioManager.levelSessionService.TimeForScenario;
                }
            }
            catch { }
        }

        private void Update()
        {
            if (isComplete) { return; }

            timeLeft -= Time.deltaTime;
            if (timeLeft <= 0)
            {

                // Skipped when the player has already pressed, since a second press would be
                // ignored and the click is already pending or raised.
                if (!buttonController.IsPressed)
                {
                    buttonController.Press();
                }
                isComplete = true;
            }
        }
    }
}
