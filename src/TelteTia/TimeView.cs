using UnityEngine;
using UnityEngine.UI;

namespace TelteTia
{
    /// <summary>
    /// Shows the time left on a slider.
    /// </summary>
    public class TimeView : MonoBehaviour
    {
        public Slider Slider;

        public void SetSliderMinMax(float min, float max)
        {
            Slider.minValue = min;
            Slider.maxValue = max;
        }

        public void SetSlider(float value)
        {
            Slider.value = value;
        }
    }
}
