/*
 * Builds a container object from the LiftPlanContainer resource prefab at the slot's down
 * position, parents it and links the Container and its controller in both directions.
 */
using UnityEngine;

namespace TelteTia.LiftPlan
{
    public class ContainerFactory
    {
        public ContainerController Create(Container container, GameObject parent)
        {
            GameObject newObject = Object.Instantiate(Resources.Load<GameObject>("LiftPlanContainer"), container.DownPosition, Quaternion.identity);
            newObject.transform.parent = parent.transform;
            // The sorting order equals the container number, so higher-numbered containers draw on
            // top of lower ones.
            newObject.GetComponent<SpriteRenderer>().sortingOrder = container.Nr;
            ContainerController newContainerController = newObject.GetComponent<ContainerController>();
            container.Controller = newContainerController;
            newContainerController.SetContainer(container);
            return newContainerController;
        }
    }
}
