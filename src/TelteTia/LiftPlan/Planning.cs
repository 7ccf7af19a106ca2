/*
 * Holds the lift plan shared by the scenario objects. The constructor copies every slot from
 * ContainerPositions. CreatePlanning reorders that copy, keeps the first numberOfContainers,
 * queues them and raises PlanningCreated. Each ItemInPlanningDone reports the head of the queue
 * through ContainerStored, removes it, and raises PlanningDone when the queue empties.
 * PlanningFailed only raises PlanningMistake. Until CreatePlanning runs the queue is null, and
 * isPlanningDone treats that as done.
 */
using System.Collections.Generic;
using System.Linq;
using Zenject;

namespace TelteTia.LiftPlan
{
    public class Planning
    {
        private Queue<Container> containersTodo;
        private List<Container> plannedContainers = new List<Container>();

        public event PlanningCreated PlanningCreated;

        public event PlanningDone PlanningDone;

        public event ContainerStored ContainerStored;

        public event PlanningMistake PlanningMistake;

        public List<Container> PlannedContainers
        {
            get { return plannedContainers; }
        }

        public bool isPlanningDone
        {
            get { return containersTodo == null || containersTodo.Count == 0; }
        }

        public Planning([Inject] ContainerPositions containerPositions)
        {
            for (int i = 0; i < containerPositions.GetAll().Count; i++)
            {
                plannedContainers.Add(containerPositions.GetAll()[i]);
            }
        }

        public Container GetCurrentContainer()
        {
            // An empty queue returns null instead of letting Peek throw.
            if (containersTodo.Count == 0)
            {
                return null;
            }
            return containersTodo.Peek();
        }

        public void ItemInPlanningDone()
        {
            if (containersTodo.Count == 0)
            {
                return;
            }

            if (ContainerStored != null)
            {
                // This is raised before Dequeue, so subscribers receive the container that was
                // just finished.
                ContainerStored(containersTodo.Peek());
            }
            
            containersTodo.Dequeue();
           
            if (containersTodo.Count == 0 && PlanningDone != null)
            {
                PlanningDone();
            }
        }

        public void PlanningFailed()
        {
            if(PlanningMistake != null)
            {
                PlanningMistake();
            }
        }

        public void CreatePlanning(int numberOfContainers)
        {
            plannedContainers.Shuffle();
            // Example: 6 slots with numberOfContainers 3 leave 3 of the reordered slots. A count
            // above the number of slots keeps all of them.
            plannedContainers = plannedContainers.Take(numberOfContainers).ToList();
            containersTodo = new Queue<Container>(plannedContainers);
            if (PlanningCreated != null)
            {
                PlanningCreated();
            }
        }
    }
}
