/*
 * In Awake, decides how many characters start without a permit. The count is one when no session
 * is running; otherwise it is taken from the session difficulty, rising from 1 to 12.
 * SpawnRandomCharacters shuffles every CharacterController in the scene and, for the first N,
 * enables the collider and hides the "Permit" child sprite.
 */
using UnityEngine;
using System.Linq;
using Torrotec.Framework;

namespace Game.ValidPermit
{
	public class CharacterSpawner : MonoBehaviour {

		[SerializeField]
		public TelteTia.ScenarioManager scenarioManager;
		public void Awake()
		{
			if(scenarioManager.gameSessionService == null  || !scenarioManager.gameSessionService.SessionRunning)
			{
				SpawnRandomCharacters(1);
				return;
			}

			switch (scenarioManager.gameSessionService.Difficulty ) {
			case Difficulty.None:
				SpawnRandomCharacters (1);
				break;
			case Difficulty.Easy:
				SpawnRandomCharacters (2);
				break;
			case Difficulty.Moderate:
				SpawnRandomCharacters (3);
				break;
			case Difficulty.Hard:
				SpawnRandomCharacters (4);
				break;
			case Difficulty.VeryHard:
				SpawnRandomCharacters (6);
				break;
			case Difficulty.VeryVeryHard:
				SpawnRandomCharacters (8);
				break;
			case Difficulty.VeryVeryVeryHard:
				SpawnRandomCharacters (10);
				break;
			case Difficulty.VeryVeryVeryVeryHard:
				SpawnRandomCharacters (12);
				break;
			default:
				SpawnRandomCharacters (12);
				break;
			}
		}

		public void SpawnRandomCharacters( int amountWithoutAPermit)
		{
			var characterControllers = FindObjectsOfType<CharacterController>().ToList();
			characterControllers.Shuffle();
			// At least amountWithoutAPermit characters must exist in the scene; for example, Hard
			// indexes the first 4 shuffled entries.
			for(int i =0; i < amountWithoutAPermit; i++)
			{
				characterControllers[i].GetComponent<Collider2D>().enabled = true;
				characterControllers[i].transform.FindChild("Permit").GetComponent<SpriteRenderer>().enabled = false;
			}
		}
	}
}
