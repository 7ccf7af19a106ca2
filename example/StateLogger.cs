using Torrotec.Framework;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Logs "state: name" each frame that finds the graph on its object in another node than the
    /// frame before.
    /// </summary>
    public class StateLogger : MonoBehaviour
    {
        private StateMachineNode shown;

        private void Update()
        {
            StateMachineNode current = GetComponent<StateMachineGraph>().CurrentNode;
            if (current != shown && current != null)
            {
                Debug.Log("state: " + current.name);
            }
            shown = current;
        }
    }
}
