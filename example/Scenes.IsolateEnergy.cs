using Game.IsolateEnergy;
using Spine.Unity;
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Three cases with a switch each (Case_Right's screen lights when its switch stays on),
        /// three padlocks on their hooks and the worker at the machine.
        /// </summary>
        private static void IsolateEnergy()
        {
            IsolateEnergyManager manager = Obj("IsolateEnergyManager", 0, 0).AddComponent<IsolateEnergyManager>();
            manager.ScenarioManager = Scenario();

            IsolationCase("Case_Left", "Button_Left", -6);
            IsolationCase("Case_Middle", "Button_Middle", 0);
            IsolationCase("Case_Right", "Button_Right", 6);
            Obj("ScreenOn", 6, 5).AddComponent<SpriteRenderer>().enabled = false;

            for (int i = 1; i <= 3; i++)
            {
                GameObject padlock = Obj("Lock_" + i, -4 + 2 * (i - 1), -5);
                Box(padlock, 1, 1);
                padlock.AddComponent<LockController>();
            }

            GameObject worker = Obj("Worker", -10, -2);
            worker.AddComponent<SkeletonAnimation>();
            worker.AddComponent<CharacterController>();
        }

        private static void IsolationCase(string caseName, string buttonName, float x)
        {
            GameObject button = Child(Obj(caseName, x, 1), buttonName, x, 1);
            SpriteRenderer onLight = button.AddComponent<SpriteRenderer>();
            onLight.enabled = false;
            button.AddComponent<Game.IsolateEnergy.ButtonController>().OnLight = onLight;
        }
    }
}
