using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// A worker walks onto the scaffold and works there, another climbs the ladder, a third
        /// walks to the open manhole; vests go onto the workers at height, the fence onto the hole.
        /// </summary>
        private static void WorkingAtHeight()
        {
            WorkingAtHeightManager manager = Obj("WorkingAtHeightManager", 0, 0).AddComponent<WorkingAtHeightManager>();
            manager.ScenarioManager = Scenario();

            GameObject rene = Obj("ReneAtHeight", 2, 4);
            Box(rene, 1.5f, 3);
            rene.AddComponent<SkeletonAnimation>();
            Child(rene, "Shadow", 2, 2.5f).AddComponent<SpriteRenderer>();
            GameObject reneTarget = Child(rene, "ReneVestTarget", 2, 4.5f);
            ReneAtHeightController atHeight = rene.AddComponent<ReneAtHeightController>();
            atHeight.TargetPosition = new Vector3(8, 4, 0);
            atHeight.WorkTime = 5;
            atHeight.VestOn = Audio(rene);
            atHeight.Die = Audio(rene);
            atHeight.Hang = Audio(rene);
            atHeight.Walk = Audio(rene);
            atHeight.Fix = Audio(rene);
            manager.ReneAtHeightController = atHeight;

            GameObject climber = Obj("ClimbingRene", -4, 1);
            SkeletonAnimation climberSkeleton = climber.AddComponent<SkeletonAnimation>();
            climberSkeleton.skeletonData = new SkeletonData();
            climberSkeleton.skeletonData.animations.Add(new Spine.Animation("Stairs", 8));
            GameObject climberTarget = Child(climber, "ClimberVestTarget", -4, 1.5f);
            ClimbingReneController climbing = climber.AddComponent<ClimbingReneController>();
            climbing.SkeletonAnimation = climberSkeleton;
            climbing.VestOn = Audio(climber);
            climbing.Ladder = Audio(climber);
            climbing.Die = Audio(climber);
            manager.ClimbingReneController = climbing;

            Obj("ManHole", 2, -5).AddComponent<SpriteRenderer>();
            GameObject fence = Obj("Fence", -10, -2);
            Box(fence, 3, 1.5f);
            FenceController fenceController = fence.AddComponent<FenceController>();
            fenceController.Target = Obj("FenceTarget", 2, -5);
            fenceController.pickup = Audio(fence);
            manager.FenceController = fenceController;

            GameObject holeWalker = Obj("HoleRene", -10, -5);
            holeWalker.AddComponent<SkeletonAnimation>();
            Child(holeWalker, "Shadow", -10, -6).AddComponent<SpriteRenderer>();
            HoleRene holeRene = holeWalker.AddComponent<HoleRene>();
            holeRene.TargetPosition = new Vector3(2, -5, 0);
            holeRene.FenceController = fenceController;
            manager.holeRene = holeRene;

            GameObject inHole = Obj("ManHoleRene", 2, -5);
            inHole.AddComponent<SkeletonAnimation>().timeScale = 0;
            ReneClimbingController climbingOut = inHole.AddComponent<ReneClimbingController>();
            climbingOut.FenceController = fenceController;
            climbingOut.EndPoint = new Vector3(2, -3, 0);

            for (int i = 0; i < 2; i++)
            {
                GameObject vest = Obj("Vest", -11 + 2 * i, 6);
                Box(vest, 1.5f, 1.5f);
                vest.AddComponent<SpriteRenderer>().sortingOrder = 10;
                VestController vestController = vest.AddComponent<VestController>();
                vestController.Targets = new List<GameObject> { reneTarget, climberTarget };
                vestController.grabVest = Audio(vest);
            }
        }
    }
}
