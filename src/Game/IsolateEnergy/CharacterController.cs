using Spine.Unity;
using UnityEngine;

namespace Game.IsolateEnergy
{
    /// <summary>
    /// The worker at the machine: works once every energy source is isolated, is electrocuted
    /// otherwise.
    /// </summary>
    public class CharacterController : MonoBehaviour
    {
        public void StartWork()
        {
            GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Work", true);
        }

        public void Electrocute()
        {
            GetComponent<SkeletonAnimation>().state.SetAnimation(0, "Electrocuted", false);
        }
    }
}
