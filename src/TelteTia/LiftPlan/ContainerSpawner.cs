/*
 * Receives the container factory and the planning through Zenject post-injection. When the
 * planning raises PlanningCreated, it creates a container object under this GameObject for each
 * planned container. Spawning waits for that event because the planned list is trimmed only inside
 * CreatePlanning.
 */
using Zenject;
using UnityEngine;

namespace TelteTia.LiftPlan
{
    public class ContainerSpawner: MonoBehaviour
    {
        private ContainerFactory factory;

        private Planning planning;

        [PostInject]
        public void SetContainerFactory(ContainerFactory factory)
        {
            this.factory = factory;
        }

        [PostInject]
        public void SetPlanning(Planning planning)
        {
            this.planning = planning;
            this.planning.PlanningCreated += SpawnContainers;
        }

        public void SpawnContainers()
        {
            foreach (Container container in planning.PlannedContainers)
            {
                factory.Create(container, gameObject);
            }
        }
    }
}
