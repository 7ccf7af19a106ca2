/*
 * Receives the level session service through Zenject injection. Each frame while the session runs,
 * it advances the session clock by the frame time and mirrors the total and remaining time onto
 * TimeView's slider.
 */
using UnityEngine;
using Zenject;

namespace TelteTia
{
	public class TimeController : MonoBehaviour
	{
		private SubMissionSessionService levelSessionService;
		public TimeView TimeView;
		[PostInject]
		public void PostInject([Inject] SubMissionSessionService levelSessionService)
		{
			this.levelSessionService = levelSessionService;
		}
		
		// Update is called once per frame
		public void Update ()
		{
			// Update relies on PostInject having set the service.
			if(levelSessionService.SessionRunning)
			{
				levelSessionService.Tick(Time.deltaTime);
				TimeView.SetSliderMinMax(0f,levelSessionService.TimeForScenario);
				TimeView.SetSlider(levelSessionService.TimeLeft);
			}
		}
	}
}
