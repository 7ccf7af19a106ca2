/*
 * Keeps a stream of pooled pipes moving across the treadmill. After injection it spawns a pipe at
 * each initial position. It then spawns a pipe at x -14 whenever a random countdown expires, and
 * returns the front pipe to the pool once it passes x 25. Each pipe gets the treadmill's speed
 * when it is spawned, and the queue holds pipes in spawn order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TelteTia;
using Zenject;
using Torrotec.Framework.Pooling;
using System.Linq;

public class PipeSpawner : MonoBehaviour
{
    public List<Vector3> InitialSpawnPositions = new List<Vector3>();
    private Queue<GameObject> PipeObjects = new Queue<GameObject>();
    public TreadMillController TreadMillController;
    private PoolController poolController;
    public float nextPipe;

    [PostInject]
    public void InjectPool([Inject]PoolController poolController)
    {
        this.poolController = poolController;

        // Spawning the rightmost pipe first puts the pipe farthest along at the front of the
        // queue, and the front is the only pipe Update checks for removal.
        this.InitialSpawnPositions = this.InitialSpawnPositions.OrderByDescending(p => p.x).ToList();

        InitializePipes();
    }

    private void InitializePipes()
    {
        foreach (Vector3 position in this.InitialSpawnPositions)
        {
            this.SpawnPipe(position);
        }

        // Overrides the 3.25–7.5 second gap that SpawnPipe just set, so the first new pipe comes
        // within 4 seconds.
        nextPipe = Random.Range(0f, 4f);
    }

    private void SetNextPipeSpawnTime()
    {
        nextPipe = Random.Range(3.25f, 7.5f);
    }

    void Update()
    {
        nextPipe -= Time.deltaTime;

        if (PipeObjects.Count > 0 && PipeObjects.Peek().transform.position.x > 25f)
        {
            this.poolController.Destroy(PipeObjects.Peek(), false);
            PipeObjects.Dequeue();
        }

        if (nextPipe <= 0f)
        {
            this.SpawnPipe(new Vector3(-14, 0f, 0));
        }
    }

    public void SpawnPipe(Vector3 position)
    {
        GameObject pipe = poolController.Instantiate("Pipe", position, Quaternion.identity, gameObject);
        pipe.GetComponent<PipeController>().speed = this.TreadMillController.Speed;
        this.SetNextPipeSpawnTime();

        PipeObjects.Enqueue(pipe);
    }

    public void OnDrawGizmos()
    {
        foreach (Vector3 position in this.InitialSpawnPositions)
        {
            Gizmos.DrawSphere(transform.position + position, 0.5f);
        }
    }
}
