/*
 * Empty component; its position is the drop target CharacterController measures against.
 */
using UnityEngine;

namespace Game.ValidPermit
{
	public class PermitProviderController : MonoBehaviour {
		void Start () {
		
		}

		void Update () {
		
		}
	}
}
