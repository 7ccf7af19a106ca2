/*
 * Tracks how many PipesLight objects are lit and lights or darkens them one at a time by
 * NumberInSequence. Increase turns green the light whose number equals the current count and then
 * increments the count. Decrease turns red the light numbered count minus one and then decrements.
 * As a result, lights fill from number 0 upward and empty from the top down.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Game.MovingPipes
{
    public class LightManager: MonoBehaviour
    {
        private List<PipesLight> lights;
        private int lightsOn;

        public int LightsOn
        {
            get { return lightsOn; }
        }

        public int LightsOff
        {
            get { return TotalAmountOfLights - lightsOn; }
        }

        public int TotalAmountOfLights
        {
            get { return lights.Count; }
        }

        [SerializeField] 
        private AudioSource lightBeep;
        public void Awake()
        {
            // The list is sorted descending, but both lookups use Find by number, so this order
            // does not affect which light changes.
            lights = FindObjectsOfType<PipesLight>().OrderByDescending(l => l.NumberInSequence).ToList();
        }

        public void AllLightsOn()
        {
            lights.ForEach(l => l.SetGreen());
            lightsOn = lights.Count;
        }

        public void AllLightsOff()
        {
            lights.ForEach(l => l.SetRed());
            lightsOn = 0;
        }

        public void DecreaseNumberOfLights()
        {
            // Example: with 3 lit, lights 0 to 2 are green. Decrease reddens light 2 and leaves 2
            // lit. This guard stops the count at zero.
            if (lightsOn <= 0)
            {
                return;
            }

            lights.Find(l => l.NumberInSequence == (lightsOn - 1)).SetRed();
            lightsOn--;
        }

        public void IncreaseNumberOfLights()
        {
            if (lightsOn >= lights.Count)
            {
                return;
            }
            // Only increases beep. A full bank returns before the sound plays.
            lightBeep.Play();
            lights.Find(l => l.NumberInSequence == lightsOn).SetGreen();
            lightsOn++;
        }
    }
}
