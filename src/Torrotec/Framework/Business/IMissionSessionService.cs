/*
 * Starts, ends and looks up mission sessions, current or by Guid.
 */
using System;

namespace Torrotec.Framework.Business
{
	public interface IMissionSessionService
	{
		void StartSession();

		void EndSession();

		bool IsSessionRunning();

		/// <summary>
		/// Pairs with IsSessionRunning, which reports whether a current session exists to return.
		/// </summary>
		MissionSession GetCurrentSession();

		MissionSession GetSession(Guid missionSessionId);
	}
}
