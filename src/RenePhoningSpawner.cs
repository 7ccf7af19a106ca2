/*
 * Spawns the characters for the phone scenario at start. The count comes from the session
 * difficulty, capped at 7. Each character is a phoning or texting prefab chosen by coin flip and
 * gets a random skin and an unused random spawn position. Each is parented here, registered with
 * PhoneScenarioManager, and tracked so that OnDestroy can hand it to the pool controller.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Torrotec.Framework.Pooling;
using Zenject;

public class RenePhoningSpawner : MonoBehaviour
{
	public PhoneScenarioManager PhoneScenarioManager;
	public GameObject ReneTextingPrefab;
	public GameObject RenePhoningPrefab;

	public int AmountOfRene = 3;
	public string RenePhoning;
	public string ReneTexting;

	public List<Vector3> ReneSpawnPositions = new List<Vector3>();
	List<GameObject> reneObjects = new List<GameObject>();
	private PoolController poolController;

	[PostInject]
	public void InjectPoolController([Inject]PoolController poolController)
	{
		this.poolController = poolController;
	}

	public void Start()
	{
		try
		{
			if (this.PhoneScenarioManager.ScenarioManager.gameSessionService.SessionRunning)
			{
				// Without a running session, or if this chain throws, the inspector value stays
				// and the exception is only logged.
				this.AmountOfRene = Mathf.Min(7, ((int)this.PhoneScenarioManager.ScenarioManager.gameSessionService.Difficulty));
			}
		}
		catch (System.Exception ex) {

			Debug.Log(ex);
		}
		for (int i = 0; i < AmountOfRene; i++)
		{
			string[] skins = new string[] { "Normal", "Blue", "Purple" };
			skins.Shuffle<string>();
			// Shuffling and then removing index 0 gives each character a different position, so
			// the list needs at least AmountOfRene entries.
			ReneSpawnPositions.Shuffle<Vector3>();

			// Integer Random.Range excludes its upper bound, so this is a 50/50 choice between 0
			// and 1.
			if (Random.Range(0, 2) == 1)
			{
				//Spawn phoning rene
				GameObject go = Object.Instantiate(RenePhoningPrefab, ReneSpawnPositions[0], Quaternion.identity);
				go.transform.parent = gameObject.transform;
				go.GetComponentInChildren<Spine.Unity.SkeletonAnimation>().Skeleton.SetSkin(skins[0]);
				this.PhoneScenarioManager.RegisterRene(go.GetComponent<RenePhoningController>());
				ReneSpawnPositions.RemoveAt(0);
				reneObjects.Add(go);
			}
			else
			{
				//Spawn texting rene
				GameObject go = Object.Instantiate(ReneTextingPrefab, ReneSpawnPositions[0], Quaternion.identity);
				go.transform.parent = gameObject.transform;
				go.GetComponentInChildren<Spine.Unity.SkeletonAnimation>().Skeleton.SetSkin(skins[0]);
				ReneSpawnPositions.RemoveAt(0);
				this.PhoneScenarioManager.RegisterRene(go.GetComponent<RenePhoningController>());
				reneObjects.Add(go);
			}
		}
	}

    public void OnDrawGizmos()
    {
		foreach (Vector3 spawnPosition in ReneSpawnPositions)
		{
			Gizmos.DrawCube(spawnPosition, Vector3.one*0.5f);
		}
    }

    public void OnDestroy()
	{
		foreach (GameObject obj in reneObjects)
		{
			poolController.Destroy(obj, true);
		}
	}
}
