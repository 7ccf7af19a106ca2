/*
 * Shows one container on screen and moves it between its slot's two positions as the fork lifter
 * handles it. SetContainer must be called first, because PickUp and PutDown read the stored
 * Container. PickUp hides the sprite and number label, and PutDown shows them again at the up
 * position.
 */
using Spine;
using UnityEngine;
using UnityEngine.UI;

namespace TelteTia.LiftPlan
{
    public class ContainerController: MonoBehaviour
    {
        [SerializeField] private Text containerNumber;

        private Container container;

        public void SetContainer(Container container)
        {
            this.container = container;
            transform.position = container.DownPosition;
            containerNumber.text = container.Nr.ToString();
        }

        public void PickUp()
        {
            transform.position = container.DownPosition;
            GetComponent<SpriteRenderer>().enabled = false;
            containerNumber.enabled = false;
        }

        public void PutDown()
        {
            transform.position = container.UpPosition;
            GetComponent<SpriteRenderer>().enabled = true;
            containerNumber.enabled = true;
        }
    }
}
