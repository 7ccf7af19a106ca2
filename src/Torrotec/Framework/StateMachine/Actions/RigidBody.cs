/*
 * Copies the kinematic flag and gravity scale onto the graph object's Rigidbody2D, then finishes
 * in the same call.
 */
using UnityEngine;

namespace Torrotec.Framework.StateMachine.Actions
{
	public class RigidBody : StateMachineAction
	{

        public bool isKinematic;
        public float gravity;

        public override void Execute()
        {
            gameObject.GetComponent<Rigidbody2D>().isKinematic = isKinematic;
            gameObject.GetComponent<Rigidbody2D>().gravityScale = gravity;
            IsFinished = true;
        }
	}
}
