/*
 * Keeps one current player session per service instance. StartSession builds a record from the
 * current application session and the authenticated player, saves it, and holds it. EndSession
 * stamps the stop time, saves it, and deletes every stored session that is ended and synchronised.
 * Unlike the mission service, both GetCurrentSession and GetSession throw instead of passing null
 * to the factory.
 */
using Torrotec.Framework.DAL;
using System;
using System.Linq;

namespace Torrotec.Framework.Business
{
    public class PlayerSessionService<T> : IPlayerSessionService where T : new()
    {
        private PlayerSessionRepository<T> playerSessions;
        private PlayerSessionFactory<T> playerSessionFactory;
        /// <summary>
        /// Null means no player session is running; a non-null value is the record that was saved
        /// at start.
        /// </summary>
        private PlayerSession<T> currentSession;

        public PlayerSessionService(PlayerSessionRepository<T> playerSessionRepository, PlayerSessionFactory<T> playerSessionFactory)
        {
            playerSessions = playerSessionRepository;
            this.playerSessionFactory = playerSessionFactory;
        }

        public void StartSession()
        {
            if (IsSessionRunning()) { throw new Exception("Player session already running."); }
            PlayerSession<T> playerSession = playerSessionFactory.Create();
            // The repository assigns the Id and the created and modified times, and writes the
            // file, before the record becomes current.
            playerSessions.Create(playerSession);
            currentSession = playerSession;
        }

        public void EndSession()
        {
            if (!IsSessionRunning()) { throw new Exception("No player session is running."); }
            // A non-null StoppedAt makes SessionState End, so the following sweep can include this
            // record if it is already synchronised.
            currentSession.StoppedAt = DateTime.UtcNow;
            playerSessions.Update(currentSession);

            // Matches are listed first, so each Delete works on a snapshot instead of the live
            // records.
            playerSessions.FindAll(a => a.SessionState == DAL.SessionState.End && a.SynchronisationState == Entities.EntitySynchronisationState.Synchronised).ToList()
                .ForEach(a => playerSessions.Delete(a));

            currentSession = null;
        }

        public bool IsSessionRunning()
        {
            return (currentSession != null);
        }

        public PlayerSession GetCurrentSession()
        {
            // The guard is needed because the factory maps a null record to a placeholder rather
            // than failing.
            if (!IsSessionRunning()) { throw new Exception("No player session is running."); }
            return playerSessionFactory.Create(currentSession);
        }

        public PlayerSession GetSession(Guid playerSessionId)
        {
            PlayerSession<T> playerSession = playerSessions.Find(s => s.Id == playerSessionId);
            // Any stored session is found, running or not; an unknown Id throws.
            if (playerSession == null) { throw new Exception("Player session not found."); }
            return playerSessionFactory.Create(playerSession);
        }
    }
}
