/*
 * Keeps at most one current session in memory. StartSession has the factory build a new record,
 * stores it in the repository and remembers it. EndSession stamps the stop time, saves the record,
 * prunes old ones and forgets the current session. Starts and ends must alternate, and each throws
 * otherwise.
 */
using Torrotec.Framework.DAL;
using Torrotec.Framework.Entities;
using System;
using System.Linq;

namespace Torrotec.Framework.Business
{
    /// <summary>
    /// Handles the session of the running application.
    /// </summary>
    public class ApplicationSessionService<T> : IApplicationSessionService where T : new()
    {
        private ApplicationSessionRepository<T> applicationSessions;
        private ApplicationSessionFactory<T> applicationSessionFactory;
        private ApplicationSession<T> currentSession;

        public ApplicationSessionService(ApplicationSessionRepository<T> applicationSessionRepository, ApplicationSessionFactory<T> applicationSessionFactory)
        {
            this.applicationSessions = applicationSessionRepository;
            this.applicationSessionFactory = applicationSessionFactory;
        }

        public void StartSession()
        {
            // A second start throws instead of replacing the running session.
            if (IsSessionRunning()) { throw new Exception("Application session already running."); }
            ApplicationSession<T> applicationSession = applicationSessionFactory.Create();
            applicationSessions.Create(applicationSession);
            currentSession = applicationSession;
        }

        public void EndSession()
        {
            if (!IsSessionRunning()) { throw new Exception("No application session is running."); }
            // Uses UTC, matching the StartedAt that the factory set.
            currentSession.StoppedAt = DateTime.UtcNow;
            applicationSessions.Update(currentSession);

            // Ended sessions that are synchronised are pruned; unsent ones stay.
            applicationSessions.FindAll(a => a.SessionState == DAL.SessionState.End && a.SynchronisationState == EntitySynchronisationState.Synchronised).ToList()
                .ForEach(a => applicationSessions.Delete(a));

            // Cleared last, so if saving or pruning throws, the session still counts as running.
            currentSession = null;
        }

        public bool IsSessionRunning()
        {
            return (currentSession != null);
        }

        public ApplicationSession GetCurrentSession()
        {
            if (!IsSessionRunning()) { throw new Exception("No application session is running."); }
            // Each call builds a new business object from the in-memory record.
            return applicationSessionFactory.Create(currentSession);
        }

        public ApplicationSession GetSession(Guid sessionId)
        {
            // If Find yields null for an unknown id, the factory throws.
            return applicationSessionFactory.Create(applicationSessions.Find(s => s.Id == sessionId));
        }
    }
}
