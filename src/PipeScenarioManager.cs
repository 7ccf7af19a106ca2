/*
 * Runs the pipe scenario. On start it shuffles the scene's TopdownController characters and keeps
 * only as many as the difficulty gives, disabling the rest. Each frame it succeeds when every
 * controller in the list reports isDone, or fails when level time runs out. ReneDead fails it at
 * once, and scenarioDone keeps the first outcome final.
 */
using UnityEngine;
using TelteTia;
using System.Collections.Generic;
using Zenject;
using System.Linq;

public class PipeScenarioManager : MonoBehaviour
{
	public ScenarioManager ScenarioManager;
	List<TopdownController> topdownControllers;
	public int AmountOfRene = 3;
	public bool scenarioDone = false;

	void Start()
	{
		try
		{
			this.AmountOfRene = (int)ScenarioManager.gameSessionService.Difficulty;
		}
		catch { }

		topdownControllers = FindObjectsOfType<TopdownController>().ToList();
		topdownControllers.Shuffle();

		// The loop starts at 1, so index 0 is never disabled. For example, AmountOfRene 2 with
		// four controllers disables indices 2 and 3.
		for (int i = 1; i < topdownControllers.Count; i++)
        {
			if (i >= AmountOfRene)
            {
				topdownControllers[i].DisableCharacter();
            }
        }
	}

	void Update()
	{
		if (scenarioDone)
		{
			return;
		}

		bool success = true;
		foreach (TopdownController controller in topdownControllers)
		{
			if (!controller.isDone)
			{
				success = false;
				break;
			}
		}

		if (success)
		{
			ScenarioManager.ScenarioSucceded(2f);

			scenarioDone = true;
		}
		else if ((ScenarioManager.levelSessionService != null) && (ScenarioManager.levelSessionService.TimeLeft <= 0))
        {
			ScenarioManager.ScenarioFailed(2f);
			this.scenarioDone = true;
        }
	}

	public void ReneDead()
	{
		if (this.scenarioDone)
		{
			return;
		}

		ScenarioManager.ScenarioFailed(2f);
		this.scenarioDone = true;
	}
}
