using System.Collections.Generic;
using Spine;
using Spine.Unity;
using TelteTia;
using TelteTia.LiftPlan;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        private const int LiftPlanSlots = 6;
        private const float LiftPlanSlotY = -3;

        /// <summary>
        /// Six container slots in a row (numbers 1..6, x from -10 to 10), the forklift and
        /// container spawners, and the plan list of five entries on the left.
        /// </summary>
        private static void LiftPlan()
        {
            GameObject slots = Obj("ContainerPositions", 0, 0);
            List<Container> containers = new List<Container>();
            for (int nr = 1; nr <= LiftPlanSlots; nr++)
            {
                containers.Add(LiftPlanSlot(nr, -14 + 4 * nr));
            }
            Set(slots.AddComponent<ContainerPositions>(), "Containers", containers);

            GameObject manager = Obj("ScenarioManager", 0, 0);
            Context(manager.AddComponent<ScenarioInstaller>(), slots.AddComponent<LiftPlanInstaller>());
            Obj("ForkLiftScenarioManager", 0, 0).AddComponent<ForkLiftScenarioManager>().ScenarioManager = manager.AddComponent<ScenarioManager>();
            Obj("Containers", 0, 0).AddComponent<ContainerSpawner>();
            Obj("ForkLifters", 0, 0).AddComponent<ForkLifterSpawner>();

            GameObject list = Obj("PlanList", -11, 5);
            for (int number = 1; number <= 5; number++)
            {
                GameObject entry = Child(list, "Plan" + number, -11, 6 - number);
                PlanningController controller = entry.AddComponent<PlanningController>();
                Set(controller, "Text", entry.AddComponent<Text>());
                SpriteRenderer checkMark = Child(entry, "CheckMark", -10, 6 - number).AddComponent<SpriteRenderer>();
                checkMark.enabled = false;
                Set(controller, "CheckMark", checkMark);
                Set(controller, "Number", number);
            }
        }

        /// <summary>
        /// A slot as the inspector list holds it: its number, its spot on the floor and its
        /// raised spot.
        /// </summary>
        private static Container LiftPlanSlot(int nr, float x)
        {
            Container container = new Container();
            Set(container, "nr", nr);
            Set(container, "downPosition", new Vector3(x, LiftPlanSlotY, 0));
            Set(container, "upPosition", new Vector3(x, LiftPlanSlotY + 3, 0));
            return container;
        }

        private static GameObject LiftPlanContainerPrefab()
        {
            GameObject prefab = new GameObject("LiftPlanContainer");
            prefab.AddComponent<SpriteRenderer>();
            Set(prefab.AddComponent<ContainerController>(), "containerNumber", prefab.AddComponent<Text>());
            return prefab;
        }

        /// <summary>
        /// The lift lasts 2 s: the container is picked up at 0.5 s and put down at 1.5 s.
        /// </summary>
        private static GameObject ForkLifterPrefab()
        {
            GameObject prefab = new GameObject("ForkLifter");
            Box(prefab, 3, 2);
            SkeletonData data = new SkeletonData();
            Spine.Animation lift = new Spine.Animation("GrabandLift", 2);
            lift.Events.Add(new Spine.Event(new EventData("PickUp"), 0.5f));
            lift.Events.Add(new Spine.Event(new EventData("PutDown"), 1.5f));
            data.animations.Add(lift);
            prefab.AddComponent<SkeletonAnimation>().skeletonData = data;
            ForkLifterController controller = prefab.AddComponent<ForkLifterController>();
            Set(controller, "liftAudio", Audio(prefab));
            Set(controller, "crashAudio", Audio(prefab));
            Set(controller, "engineAudio", Audio(prefab));
            return prefab;
        }
    }
}
