/*
 * Creates the fork lifter from the ForkLifter resource prefab under a given parent and places it
 * on a random container slot. The controller needs Initialize before its first Update, so Create
 * calls it with the injected Planning and ContainerPositions right after instantiation.
 */
using UnityEngine;
using Zenject;

namespace TelteTia.LiftPlan
{
    public class ForkLifterFactory
    {
        private ContainerPositions containerPositions;

        private Planning planning;

        public ForkLifterFactory([Inject] ContainerPositions containerPositions, [Inject] Planning planning)
        {
            this.containerPositions = containerPositions;
            this.planning = planning;
        }

        public GameObject Create(GameObject parent)
        {
            GameObject gameObject = Object.Instantiate(Resources.Load<GameObject>("ForkLifter"), Vector3.zero, Quaternion.identity);
            gameObject.transform.parent = parent.transform;
            ForkLifterController forkLifter = gameObject.GetComponent<ForkLifterController>();
            forkLifter.Initialize(planning, containerPositions);
            forkLifter.SetToContainerPosition(containerPositions.GetRandom());
            return gameObject;
        }
    }
}
