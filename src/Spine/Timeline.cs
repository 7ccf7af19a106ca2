/*
 * Applies animation to a skeleton between a previous and a current time.
 */
using System.Collections.Generic;

namespace Spine
{
	public interface Timeline {
		/// <summary>
		/// Also receives an event list and an alpha weight; each implementation decides how to use
		/// them.
		/// </summary>
		void Apply (Skeleton skeleton, float lastTime, float time, List<Event> events, float alpha);
	}
}
