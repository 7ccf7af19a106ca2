using UnityEngine;

namespace Game.IsolateEnergy
{
    /// <summary>
    /// An energy switch; a lock placed on it isolates it, so switching on leaves it dark.
    /// </summary>
    public class ButtonController : MonoBehaviour
    {
        public SpriteRenderer OnLight;
        private bool isLocked;

        public bool IsLocked
        {
            get { return isLocked; }
        }

        public void Lock()
        {
            isLocked = true;
        }

        public void SwitchOn()
        {
            if (!isLocked)
            {
                OnLight.enabled = true;
            }
        }
    }
}
