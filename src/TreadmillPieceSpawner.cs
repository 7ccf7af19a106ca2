/*
 * Keeps a looping strip of pooled treadmill pieces. On injection it lays out NumberOfPieces
 * pieces, DistanceBetweenPieces apart starting at PieceSpawnStartPositionX, each with the
 * treadmill's speed. Each frame, once the front piece moves past the slot after the last one, it
 * goes back to the pool and a new piece is placed at the first slot.
 */
using Torrotec.Framework.Pooling;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TelteTia;
using Zenject;

public class TreadmillPieceSpawner : MonoBehaviour
{
    public TreadMillController TreadMillController;
    private PoolController poolController;
    private Queue<GameObject> TreadmillPieces = new Queue<GameObject>();
    public float DistanceBetweenPieces = 4.2f;
    public float PieceSpawnStartPositionX = -14;
    public int NumberOfPieces = 10;

    [PostInject]
    public void InjectPool(PoolController poolController)
    {
        this.poolController = poolController;

        // Counting down enqueues the rightmost piece first, so the front of the queue is the piece
        // farthest along.
        for (int i = NumberOfPieces - 1; i >= 0; i--)
        {
            Vector3 spawnPosition = new Vector3(GetStartPosForPiece(i), 0, 0);

            GameObject pieceObject = poolController.Instantiate("TreadmillPiece", spawnPosition, Quaternion.identity, gameObject);
            TreadmillPieces.Enqueue(pieceObject);

            var pieceController = pieceObject.GetComponent<TreadmillPieceController>();
            pieceController.speed = TreadMillController.Speed;
        }
    }

    private float GetStartPosForPiece(int i)
    {
        return PieceSpawnStartPositionX + i * DistanceBetweenPieces;
    }

    public void Update()
    {
        if (TreadmillPieces.Count == 0)
        {
            return;
        }

        // With the defaults the limit is -14 + 10 × 4.2 = 28 and new pieces appear at -14. At most
        // one piece is recycled per frame.
        if (TreadmillPieces.Peek().transform.position.x > GetStartPosForPiece(NumberOfPieces))
        {
            poolController.Destroy(TreadmillPieces.Peek(), false);
            TreadmillPieces.Dequeue();

            Vector3 spawnPosition = new Vector3(GetStartPosForPiece(0), 0, 0);

            GameObject pieceObject = poolController.Instantiate("TreadmillPiece", spawnPosition, Quaternion.identity, gameObject);
            TreadmillPieces.Enqueue(pieceObject);
        }
    }
}
