using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Walkers on their phones come down toward the forklift's lane (y -6 to -4, reached at
        /// y = -4.5); the forklift waits 6 s off screen at the left, then crosses the lane and is
        /// past x = 25 about 9.5 s in. The alarm hangs at the top.
        /// </summary>
        private static void PhoneForklift()
        {
            PhoneScenarioManager manager = Obj("PhoneScenarioManager", 0, 0).AddComponent<PhoneScenarioManager>();
            manager.ScenarioManager = Scenario();

            GameObject alarm = Obj("Alarm", 11, 6);
            alarm.AddComponent<SkeletonAnimation>();
            manager.AlarmController = alarm.AddComponent<AlarmController>();
            manager.AlarmController.alarmSoundWHOOPWHOOP = Audio(alarm);

            GameObject forklift = Obj("Forklift", -20, -5);
            forklift.tag = "Forklift";
            Box(forklift, 4, 2).isTrigger = true;
            forklift.AddComponent<SpriteRenderer>();
            manager.ForkLiftController = forklift.AddComponent<ForkLiftController>();
            manager.ForkLiftController.Speed = 13;
            manager.ForkLiftController.TimeUntilDriveby = 6;
            manager.ForkLiftController.engine = Audio(forklift);
            manager.ForkLiftController.horn = Audio(forklift);

            RenePhoningSpawner spawner = Obj("RenePhoningSpawner", 0, 0).AddComponent<RenePhoningSpawner>();
            spawner.PhoneScenarioManager = manager;
            spawner.RenePhoningPrefab = Engine.BuildAsset(() => WalkerOnPhone("RenePhoning", "WalkPhoning"));
            spawner.ReneTextingPrefab = Engine.BuildAsset(() => WalkerOnPhone("ReneTexting", "WalkTexting"));
            spawner.ReneSpawnPositions = new List<Vector3>();
            for (int x = -9; x <= 9; x += 3)
            {
                spawner.ReneSpawnPositions.Add(new Vector3(x, -1.5f, 0));
            }
        }

        /// <summary>
        /// A walker (position at his feet, body box above) with the phone in his hand: the phone's
        /// sprite shows only once it is flicked away.
        /// </summary>
        private static GameObject WalkerOnPhone(string name, string walk)
        {
            GameObject walker = Obj(name, 0, 0);
            Box(walker, 1.2f, 3).offset = new Vector2(0, 1.5f);
            GameObject rene = Child(walker, "Rene", 0, 0);
            rene.AddComponent<SkeletonAnimation>();

            GameObject phone = Child(walker, "Phone", 0.5f, 2.2f);
            Box(phone, 0.6f, 0.6f);
            phone.AddComponent<SpriteRenderer>().enabled = false;
            phone.AddComponent<Rigidbody2D>().gravityScale = 0;

            RenePhoningController controller = walker.AddComponent<RenePhoningController>();
            controller.PhoneController = phone.AddComponent<PhoneController>();
            controller.Rene = rene;
            controller.defaultAnimation = walk;
            controller.animationOnPhoneLost = "Angry";
            controller.BusyOnPhone = Audio(walker);
            controller.Angry = Audio(walker);
            return walker;
        }
    }
}
