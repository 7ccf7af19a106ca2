using UnityEngine.UI;

namespace Torrotec.Game.Settings
{
    /// <summary>
    /// A switch-style toggle: a click flips it and raises onValueChanged.
    /// </summary>
    public class IOSToggle : Toggle
    {
        /// <summary>
        /// Sets the state at once, without the switch's slide.
        /// </summary>
        public void SetInstant(bool value)
        {
            isOn = value;
        }
    }
}
