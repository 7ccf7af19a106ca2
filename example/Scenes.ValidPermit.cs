using Game.ValidPermit;
using Spine.Unity;
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Four workers, all named "Worker", each holding a permit (collider off, "Permit" shown)
        /// until the spawner strips some, and the permit provider.
        /// </summary>
        private static void ValidPermit()
        {
            Obj("CharacterSpawner", 0, 0).AddComponent<CharacterSpawner>().scenarioManager = Scenario();
            Obj("PermitProvider", 8, 2).AddComponent<PermitProviderController>();

            for (int i = 0; i < 4; i++)
            {
                GameObject worker = Obj("Worker", -9 + 4 * i, -3);
                Box(worker, 2, 4).enabled = false;
                Child(worker, "Permit", -8 + 4 * i, -2).AddComponent<SpriteRenderer>();
                Child(worker, "Body", -9 + 4 * i, -3).AddComponent<SkeletonAnimation>();
                worker.AddComponent<MouseDrag>();
                CharacterController controller = worker.AddComponent<CharacterController>();
                Set(controller, "pickupSound", Audio(worker));
                Set(controller, "putdownSound", Audio(worker));
            }
        }
    }
}
