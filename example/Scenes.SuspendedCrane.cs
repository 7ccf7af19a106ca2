using Spine.Unity;
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// The load hangs over the ground from x -6 to 2 (the "SuspendedCrane" zone); five walkers
        /// come in from the right, slowly enough that one dragged to the right edge is still out of
        /// the zone when the load lands. The manager keeps as many as the difficulty asks.
        /// </summary>
        private static void SuspendedCrane()
        {
            SuspendedCraneManager manager = Obj("SuspendedCraneManager", 0, 0).AddComponent<SuspendedCraneManager>();
            manager.ScenarioManager = Scenario();

            GameObject crane = Obj("SuspendedCrane", -2, -4);
            Box(crane, 8, 3).isTrigger = true;
            crane.AddComponent<SkeletonAnimation>();
            manager.SuspendedCraneController = crane.AddComponent<SuspendedCraneController>();
            manager.SuspendedCraneController.ScenarioManager = manager.ScenarioManager;
            manager.SuspendedCraneController.FallSound = Audio(crane);

            for (int i = 0; i < 5; i++)
            {
                GameObject walker = Obj("Rene", 8 + 1.5f * i, -4.5f + 0.5f * i);
                Box(walker, 1, 2);
                walker.AddComponent<SkeletonAnimation>();
                DumbReneController rene = walker.AddComponent<DumbReneController>();
                rene.mouseDrag = walker.AddComponent<MouseDrag>();
                rene.xPositionToIdle = -4 + 1.5f * i;
                rene.ReneSpeed = 1.5f;
                Set(rene, "stepAudio", Audio(walker));
                Set(rene, "angryAudio", Audio(walker));
            }
        }
    }
}
