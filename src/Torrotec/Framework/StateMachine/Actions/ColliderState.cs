/*
 * Sets the enabled flag of a Collider2D on the target GameObject, or on this action's own
 * GameObject when none is set, and finishes in a single Execute.
 */
using UnityEngine;

namespace Torrotec.Framework.StateMachine.Actions
{
    public class ColliderState : StateMachineAction
    {
        public GameObject GameObject;
        public bool colliderEnabled;

        
        public override void Execute()
        {
            // A missing target falls back to this component's own GameObject and is kept from then
            // on.
            if (GameObject == null)
                GameObject = this.gameObject;

            GameObject.GetComponent<Collider2D>().enabled = colliderEnabled;
            IsFinished = true;
        }

    }
}
