/*
 * Keeps a random subset of DumbReneControllers active, sized by difficulty and capped at 5. Once
 * the crane reaches DoneFalling, it reports success if no character is Dead and failure otherwise,
 * and it does so only once.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using TelteTia;

public class SuspendedCraneManager : MonoBehaviour {

	List<DumbReneController> dumbReneControllers;
	public SuspendedCraneController SuspendedCraneController;
	public TelteTia.ScenarioManager ScenarioManager;
	public bool scenarioDone = false;
	public int AmountOfRene;

	void Start () {
		dumbReneControllers = FindObjectsOfType<DumbReneController>().ToList();
		try {
			AmountOfRene = Mathf.Min(5,(int) ScenarioManager.gameSessionService.Difficulty);
		} catch
		{
		}
		dumbReneControllers.Shuffle();
		// The loop starts at 1, so the first shuffled character always stays. For example, with 4
		// characters and AmountOfRene 2, indexes 2 and 3 are disabled; with 0 or 1, only index 0
		// remains. Disabled characters are missed by the crane's FindObjectsOfType, so they never
		// turn Dead.
		for(int i =1; i < dumbReneControllers.Count; i++)
		{
			if(i >= AmountOfRene)
			{
				dumbReneControllers[i].DisableCharacter();
			}
		}

	}

	void Update () {
		if(scenarioDone)
			return;
		if(SuspendedCraneController.CurCraneState == SuspendedCraneController.CraneState.DoneFalling)
		{
			bool nobodyDead = true;
			foreach(var dumbController in dumbReneControllers)
			{
				if(dumbController.CurrentReneState == DumbReneController.ReneState.Dead)
				{
					nobodyDead = false;
				}
			}

			if(nobodyDead)
			{
				ScenarioManager.ScenarioSucceded(2);
			}
			else
			{
				ScenarioManager.ScenarioFailed(2);
			}
			scenarioDone = true;

		}
	}
}
