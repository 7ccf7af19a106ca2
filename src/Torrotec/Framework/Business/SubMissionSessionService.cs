/*
 * Keeps one current sub-mission session per service instance, started for a given level id.
 * StartSession has the factory stamp the record with the current mission session, saves it, and
 * holds it. EndSession stamps the stop time, saves it, deletes ended and synchronised records, and
 * clears the current session. Both current-session queries fail when no session is running:
 * GetCurrentSession through the factory's null check, and GetCurrentSessionId directly.
 */
using Torrotec.Framework.DAL;
using Torrotec.Framework.Entities;
using System;
using System.Linq;

namespace Torrotec.Framework.Business
{
    /// <summary>
    /// Handles the current session state for a level.
    /// </summary>
    public class SubMissionSessionService<T> : ISubMissionSessionService where T : new()
    {
        private SubMissionSessionRepository<T> subMissions;
        private SubMissionSessionFactory<T> subMissionSessionFactory;
        /// <summary>
        /// Null means no sub-mission session is running.
        /// </summary>
        private SubMissionSession<T> currentSession;

        public SubMissionSessionService(
            SubMissionSessionRepository<T> subMissionSessionRepository,
            SubMissionSessionFactory<T> subMissionSessionFactory,
            LevelRepository levelRepository)
        {
            this.subMissions = subMissionSessionRepository;
            this.subMissionSessionFactory = subMissionSessionFactory;
        }

        public virtual void StartSession(Guid subMissionId)
        {
            if (IsSessionRunning()) { throw new Exception("Level session already running."); }

            // subMissionId is written into the record as SubMissionId, and the factory later
            // resolves it through LevelService.GetLevel.
            SubMissionSession<T> subMissionSession = subMissionSessionFactory.Create(subMissionId);
            subMissions.Create(subMissionSession);
            currentSession = subMissionSession;
        }

        public virtual void EndSession()
        {
            if (!IsSessionRunning()) { throw new Exception("No level session is running."); }

            currentSession.StoppedAt = DateTime.UtcNow;
            subMissions.Update(currentSession);

            // The sweep runs after the Update, so the record just ended is already marked End when
            // the filter is applied.
            subMissions.FindAll(a => a.SessionState == DAL.SessionState.End && a.SynchronisationState == EntitySynchronisationState.Synchronised).ToList()
                .ForEach(a => subMissions.Delete(a));
            currentSession = null;
        }

        public bool IsSessionRunning()
        {
            return (currentSession != null);
        }

        public SubMissionSession GetCurrentSession()
        {
            // With no running session this passes null, and the factory then throws.
            return subMissionSessionFactory.Create(currentSession);
        }

        public Guid GetCurrentSessionId()
        {
            if (currentSession == null) { throw new Exception("Cannot getcurrent sesison id: no current session available"); }
            return currentSession.Id;
        }
    }
}
