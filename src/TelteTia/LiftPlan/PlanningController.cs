/*
 * One row of the on-screen plan list. Number is the 1-based position in PlannedContainers. The
 * text shows that entry's slot number, or nothing when the plan is shorter, and the check mark
 * turns on when ContainerStored reports a container with the same number.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace TelteTia.LiftPlan
{
    public class PlanningController: MonoBehaviour
    {
        private Planning planning;

        [SerializeField]
        private Text Text;

        [SerializeField]
        private SpriteRenderer CheckMark;

        [SerializeField]
        private int Number;

        [PostInject]
        public void SetLiftPlan([Inject] Planning planning)
        {
            this.planning = planning;
            this.planning.ContainerStored += OnContainerStored;
        }

        public void Update()
        {
            if (Number > planning.PlannedContainers.Count)
            {
                Text.text = string.Empty;
            }
            else
            {
                // Example: Number 2 reads PlannedContainers[1]. The text is refreshed every frame
                // because CreatePlanning replaces the list after injection.
                Text.text = planning.PlannedContainers[Number - 1].Nr.ToString();
            }
        }

        private void OnContainerStored(Container container)
        {
            if (Number <= planning.PlannedContainers.Count && container.Nr == planning.PlannedContainers[Number - 1].Nr)
            {
                CheckMark.enabled = true;
            }
        }
    }
}
