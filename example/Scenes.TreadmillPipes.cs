using System.Collections.Generic;
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Seen from above: pipes ride a treadmill along y = 0 from the left; workers below it
        /// cross to the far side when clicked.
        /// </summary>
        private static void TreadmillPipes()
        {
            PipeScenarioManager manager = Obj("PipeScenarioManager", 0, 0).AddComponent<PipeScenarioManager>();
            manager.ScenarioManager = Scenario();

            TreadMillController treadmill = Obj("Treadmill", 0, 0).AddComponent<TreadMillController>();
            Obj("TreadmillPieceSpawner", 0, 0).AddComponent<TreadmillPieceSpawner>().TreadMillController = treadmill;
            PipeSpawner pipeSpawner = Obj("PipeSpawner", 0, 0).AddComponent<PipeSpawner>();
            pipeSpawner.TreadMillController = treadmill;
            pipeSpawner.InitialSpawnPositions = new List<Vector3> { new Vector3(-9, 0, 0), new Vector3(1, 0, 0), new Vector3(11, 0, 0) };

            for (int x = -6; x <= 6; x += 6)
            {
                GameObject rene = Obj("Rene", x, -4);
                Box(rene, 1, 1);
                TopdownController worker = rene.AddComponent<TopdownController>();
                worker.TargetPosition = new Vector3(x, 4, 0);
                worker.PipeScenarioManager = manager;
            }
        }

        /// <summary>
        /// A pipe lying across the treadmill.
        /// </summary>
        private static GameObject PipePrefab()
        {
            GameObject pipe = new GameObject("Pipe");
            pipe.AddComponent<SpriteRenderer>();
            Box(pipe, 1, 3).isTrigger = true;
            pipe.AddComponent<PipeController>();
            return pipe;
        }

        private static GameObject TreadmillPiecePrefab()
        {
            GameObject piece = new GameObject("TreadmillPiece");
            piece.AddComponent<SpriteRenderer>();
            piece.AddComponent<TreadmillPieceController>();
            return piece;
        }
    }
}
