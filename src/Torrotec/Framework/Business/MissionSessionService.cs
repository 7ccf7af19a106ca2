/*
 * Keeps one current mission session per service instance. StartSession has the factory build a
 * record, saves it through the repository, which gives it an Id, and holds it as current.
 * EndSession stamps the stop time, saves it, deletes stored sessions that are both ended and
 * synchronised, and then clears the current session. EndSession is valid only after StartSession.
 * The lookup methods turn stored records into business objects through the factory.
 */
using Torrotec.Framework.DAL;
using Torrotec.Framework.Entities;
using System;
using System.Linq;

namespace Torrotec.Framework.Business
{
    /// <summary>
    /// Handles the current session state for a mission.
    /// </summary>
    public class MissionSessionService<T> : IMissionSessionService where T : new()
    {
        private MissionSessionRepository<T> missionSessions;
        private MissionSessionFactory<T> missionSessionFactory;
        /// <summary>
        /// Null means no session is running. It is protected, so subclasses that override
        /// StartSession or EndSession share it.
        /// </summary>
        protected MissionSession<T> currentSession;

        public MissionSessionService(MissionSessionRepository<T> missionSessionRepository, MissionSessionFactory<T> missionSessionFactory)
        {
            this.missionSessions = missionSessionRepository;
            this.missionSessionFactory = missionSessionFactory;
        }

        public virtual void StartSession()
        {
            if (IsSessionRunning()) { throw new Exception("Game session already running."); }

            // The repository's Create rejects a record that already has an Id and assigns a new
            // one. The record is only stored as current once Create has succeeded.
            MissionSession<T> missionSession = missionSessionFactory.Create();
            missionSessions.Create(missionSession);
            currentSession = missionSession;
        }

        public virtual void EndSession()
        {
            if (!IsSessionRunning()) { throw new Exception("No game session is running."); }

            // Setting StoppedAt is what flips the record's SessionState from Running to End.
            currentSession.StoppedAt = DateTime.UtcNow;
            missionSessions.Update(currentSession);

            // ToList takes the matching records before any Delete removes them from the
            // repository's records.
            missionSessions.FindAll(a => a.SessionState == DAL.SessionState.End && a.SynchronisationState == EntitySynchronisationState.Synchronised).ToList()
                .ForEach(a => missionSessions.Delete(a));

            // Clearing this is what lets the next StartSession pass its check.
            currentSession = null;
        }

        public bool IsSessionRunning()
        {
            return (currentSession != null);
        }

        /// <summary>
        /// There is no running check here, so a null currentSession is handed to the factory as it
        /// is.
        /// </summary>
        public MissionSession GetCurrentSession()
        {
            return missionSessionFactory.Create(currentSession);
        }

        public MissionSession GetSession(Guid missionSessionId)
        {
            // The factory receives the Find result even when no record has that Id.
            MissionSession<T> missionSession = missionSessions.Find(s => s.Id == missionSessionId);
            return missionSessionFactory.Create(missionSession);
        }
    }
}
