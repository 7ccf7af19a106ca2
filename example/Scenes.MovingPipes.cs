using Game.MovingPipes;
using Spine.Unity;
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Eight workers huddled in the middle of the pipes' path (the "MovingPipes" zone), each box
        /// over its centre, so pressing there takes the topmost one still in it; the spawner shows
        /// a few. Ten lights in a column; Arnold, still until the round ends.
        /// </summary>
        private static void MovingPipes()
        {
            GameObject managerObject = Scenario().gameObject;
            Set(managerObject.AddComponent<Game.MovingPipes.PipeScenarioManager>(), "pipeSound", Audio(managerObject));

            GameObject zone = Obj("MovingPipes", 0, -2);
            Box(zone, 18, 3);
            for (int i = 1; i <= 2; i++)
            {
                Child(zone, "MovingPipe_" + i, 8 + 6 * i, -2).AddComponent<MovingPipe>();
            }

            Obj("Arnold", -11, 3).AddComponent<SkeletonAnimation>().timeScale = 0;

            GameObject lights = Obj("LightManager", 11, 0);
            Set(lights.AddComponent<LightManager>(), "lightBeep", Audio(lights));
            for (int i = 0; i < 10; i++)
            {
                GameObject light = Child(lights, "PipesLight" + i, 11, -4.5f + i);
                light.AddComponent<SpriteRenderer>();
                light.AddComponent<PipesLight>().NumberInSequence = i;
            }

            Obj("CharacterSpawner", 0, 0).AddComponent<CharacterSpawner>();
            for (int i = 1; i <= 8; i++)
            {
                GameObject worker = Obj("Worker" + i, -0.45f + 0.1f * i, -2);
                Box(worker, 1, 2);
                worker.AddComponent<MouseDrag>();
                Child(worker, worker.name + "_Skeleton", worker.transform.position.x, -2).AddComponent<SkeletonAnimation>();
                Character character = worker.AddComponent<Character>();
                Set(character, "targetPosition", worker.transform.position);
                Set(character, "speed", 1f);
                Set(character, "Drag", Audio(worker));
                Set(character, "Drop", Audio(worker));
            }
        }
    }
}
