/*
 * Starts and ends sub-mission sessions and reports the current one.
 */
using System;

namespace Torrotec.Framework.Business
{
	public interface ISubMissionSessionService
	{
		/// <summary>
		/// Unlike the other session services, starting here needs the sub-mission's Guid.
		/// </summary>
		void StartSession(Guid subMissionId);
		void EndSession();
		bool IsSessionRunning();
		SubMissionSession GetCurrentSession();

        /// <summary>
        /// Gives only the current session's Guid; there is no lookup by Guid here.
        /// </summary>
        Guid GetCurrentSessionId();
	}
}
