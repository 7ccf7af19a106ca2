using System.Collections.Generic;
using Game.OverrideEquipment;
using Spine.Unity;
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Three crew members Char1..Char3 with thumbs, the override button, Josh, the flame, the
        /// extinguishers (one moves to the flame) and the fire that shows on a wrong override.
        /// </summary>
        private static void OverrideEquipment()
        {
            OverrideEquipmentManager manager = Obj("OverrideEquipmentManager", 0, 0).AddComponent<OverrideEquipmentManager>();
            manager.ScenarioManager = Scenario();
            Obj("PuzzeSpawner", 0, 0).AddComponent<PuzzeSpawner>();

            for (int number = 1; number <= 3; number++)
            {
                GameObject character = Obj("Char" + number, -10.5f + 3.5f * number, -2);
                Box(character, 2, 4);
                character.AddComponent<SkeletonAnimation>();
                CharacterController controller = character.AddComponent<CharacterController>();
                controller.CharNumber = number;
                controller.switchSound = Audio(character);
            }

            GameObject button = Obj("Button", 5, -4);
            Box(button, 2, 2);
            SkeletonAnimation buttonSkeleton = button.AddComponent<SkeletonAnimation>();
            buttonSkeleton.AnimationName = "Press";
            buttonSkeleton.timeScale = 0;
            button.AddComponent<Game.OverrideEquipment.ButtonController>().buttonPress = Audio(button);

            SkeletonAnimation josh = Obj("Josh", -10, 1).AddComponent<SkeletonAnimation>();
            josh.loop = true;
            josh.AnimationName = "Idle";
            Obj("Flame", 9, 5).AddComponent<SkeletonAnimation>();

            manager.Extinguishers = Obj("Extinguishers", 10, -4);
            GameObject extinguisher = Child(manager.Extinguishers, "Extinguisher", 10, -4);
            extinguisher.AddComponent<SkeletonAnimation>();
            GameObject particles = Child(extinguisher, "Particles", 10, -4);
            particles.SetActive(false);
            ExtinguisherController extinguisherController = extinguisher.AddComponent<ExtinguisherController>();
            Set(extinguisherController, "particles", particles);
            Set(extinguisherController, "sound", Audio(extinguisher));

            GameObject fire = Obj("GameOverFlame", 0, 0);
            GameOverFlameController flames = fire.AddComponent<GameOverFlameController>();
            flames.flameObjects = new List<GameObject>();
            for (int i = 0; i < 3; i++)
            {
                GameObject flame = Child(fire, "Fire", -7 + 3.5f * i, 0);
                flame.AddComponent<SkeletonAnimation>();
                flame.SetActive(false);
                flames.flameObjects.Add(flame);
            }
            Set(flames, "flameSound", Audio(fire));
        }
    }
}
