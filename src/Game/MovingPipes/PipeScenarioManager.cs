/*
 * Runs a timed scenario. Start spawns a number of characters chosen by difficulty and turns all
 * lights off. Update counts the session time down while SetLights brings lights back in step with
 * the fraction of time left. When time runs out, it scores the round once: characters outside the
 * dead zone celebrate, those inside are blown back, and success needs none inside. The pipes start
 * 0.75 s after the verdict through StartPipes.
 */
using System.Collections.Generic;
using System.Linq;
using TelteTia;
using UnityEngine;
using Spine.Unity;
namespace Game.MovingPipes
{
    public class PipeScenarioManager : MonoBehaviour
    {
        private ScenarioManager scenarioManager;
        private LightManager lightManager;
        private CharacterSpawner characterSpawner;
        private List<MovingPipe> pipes;
        /// <summary>
        /// Fallback duration in seconds, kept when reading the session time throws in Start.
        /// </summary>
        private float initialTime = 5.0f;
        private float timeLeft;
        private bool isComplete;
        [SerializeField]
        private AudioSource pipeSound;

        private void Awake()
        {
            scenarioManager = GetComponent<TelteTia.ScenarioManager>();
            lightManager = FindObjectOfType<LightManager>();
            characterSpawner = FindObjectOfType<CharacterSpawner>();

            pipes = FindObjectsOfType<MovingPipe>().ToList();
        }

        private void Start()
        {
            // Any exception here is discarded, so a missing session leaves initialTime at 5 and
            // may leave no characters spawned.
            try
            {
                initialTime = scenarioManager.levelSessionService.TimeForScenario;
                // None and Easy both spawn two characters; any difficulty past VeryVeryVeryVeryHard
                // falls back to eight.
                switch (scenarioManager.gameSessionService.Difficulty)
                {
                    case Torrotec.Framework.Difficulty.None:
                        characterSpawner.InstantiateCharacters(2);
                        break;
                    case Torrotec.Framework.Difficulty.Easy:
                        characterSpawner.InstantiateCharacters(2);
                        break;
                    case Torrotec.Framework.Difficulty.Moderate:
                        characterSpawner.InstantiateCharacters(3);
                        break;
                    case Torrotec.Framework.Difficulty.Hard:
                        characterSpawner.InstantiateCharacters(4);
                        break;
                    case Torrotec.Framework.Difficulty.VeryHard:
                        characterSpawner.InstantiateCharacters(5);
                        break;
                    case Torrotec.Framework.Difficulty.VeryVeryHard:
                        characterSpawner.InstantiateCharacters(6);
                        break;
                    case Torrotec.Framework.Difficulty.VeryVeryVeryHard:
                        characterSpawner.InstantiateCharacters(7);
                        break;
                    case Torrotec.Framework.Difficulty.VeryVeryVeryVeryHard:
                        characterSpawner.InstantiateCharacters(8);
                        break;
                    default:
                        characterSpawner.InstantiateCharacters(8);
                        break;
                }
            }
            catch { }

            timeLeft = initialTime;

            lightManager.AllLightsOff();
        }

        private void Update()
        {
            // Set once the round is scored, so the verdict, sounds and pipe start happen only
            // once.
            if (isComplete) { return; }

            timeLeft -= Time.deltaTime;

            SetLights();

            if (timeLeft <= 0)
            {
                characterSpawner.SpawnedCharacters.Where(c => !c.InDeadZone).ToList().ForEach(c => c.Celebrate());
                characterSpawner.SpawnedCharacters.Where(c => c.InDeadZone == true).ToList().ForEach(c => c.BlowBack());

                // Find returns null only when no spawned character is in the dead zone, including
                // when none were spawned at all.
                if (characterSpawner.SpawnedCharacters.Find(c => c.InDeadZone == true) == null)
                {
                    scenarioManager.ScenarioSucceded(3);
                }
                else
                {
                    scenarioManager.ScenarioFailed(3);
                }
                GameObject.Find("Arnold").GetComponent<SkeletonAnimation>().timeScale = 1;

                // Invoke looks the method up by name, so renaming StartPipes breaks this delayed
                // call.
                this.Invoke("StartPipes", 0.75f);

                isComplete = true;
                timeLeft = 0.0f;
            }
        }

        private void StartPipes()
        {
            pipeSound.Play();
            pipes.ForEach(p => p.Activate());
        }

        private void SetLights()
        {
            // The target is the fraction of lights matching the time left, rounded up. With 10
            // lights, initialTime 5 and timeLeft 2.3, 2.3 / 5 * 10 = 4.6 gives 5, so
            // IncreaseNumberOfLights runs when more than 5 are off. It runs at most once per
            // frame.
            if (lightManager.LightsOff > Mathf.CeilToInt(timeLeft / initialTime * lightManager.TotalAmountOfLights))
            {
                lightManager.IncreaseNumberOfLights();
            }
        }
    }
}
