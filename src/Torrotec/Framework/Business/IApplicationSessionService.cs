/*
 * Starts, ends and looks up application sessions, current or by Guid.
 */
using System;

namespace Torrotec.Framework.Business
{
	public interface IApplicationSessionService
	{
		void StartSession();

		void EndSession();

		ApplicationSession GetCurrentSession();

		ApplicationSession GetSession(Guid sessionId);

		/// <summary>
		/// Checking this before calling GetCurrentSession tells callers whether a session is
		/// running at all.
		/// </summary>
		bool IsSessionRunning();
	}
}
