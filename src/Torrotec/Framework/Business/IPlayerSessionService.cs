/*
 * Starts, ends and looks up player sessions, current or by Guid.
 */
using System;

namespace Torrotec.Framework.Business
{
	public interface IPlayerSessionService
	{

		void EndSession();

		void StartSession();

        PlayerSession GetCurrentSession();

		/// <summary>
		/// Looks up a session by Guid, apart from the current one returned above.
		/// </summary>
		PlayerSession GetSession(Guid playerSessionId);

		bool IsSessionRunning();

	}
}
