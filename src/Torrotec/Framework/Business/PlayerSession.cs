/*
 * Holds a player session in business form: the id, the start and stop times, the resolved
 * application session, the player and the login type. PlayerSessionFactory goes both ways. It
 * turns a stored PlayerSession record into this object by looking up its application session and
 * player through their services. It also builds a fresh, unsaved record for the authenticated
 * player within the current application session.
 */
using System;
using Torrotec.Framework.DAL;

namespace Torrotec.Framework.Business
{
    /// <summary>
    /// Read-only after construction. The base values are copied from the given Session.
    /// </summary>
    public class PlayerSession : Session
    {
        private ApplicationSession applicationSession;
        private Player player;
        private PlayerSessionType playerSessionType;

        public PlayerSession(Session session, ApplicationSession appSession, Player player, PlayerSessionType playerSessionType)
            : base(session.Id, session.StartedAt, session.StoppedAt)
        {
            this.applicationSession = appSession;
            this.player = player;
            this.playerSessionType = playerSessionType;
        }

        public ApplicationSession ApplicationSession
        {
            get { return applicationSession; }
        }

        public Player Player
        {
            get { return player; }
        }

        public PlayerSessionType PlayerSessionType
        {
            get { return playerSessionType; }
        }
    }

    public class PlayerSessionFactory<T> where T : new()
    {
        private IApplicationSessionService applicationSessionService;
        private PlayerService playerService;

        public PlayerSessionFactory(IApplicationSessionService applicationSessionService, PlayerService playerService)
        {
            this.applicationSessionService = applicationSessionService;
            this.playerService = playerService;
        }

        /// <summary>
        /// A null record does not produce null. It produces a placeholder whose ids are all
        /// Guid.Empty, whose times are null, whose player name is empty and whose type is
        /// LocalLogin, so callers must check the Id.
        /// </summary>
        public PlayerSession Create(Framework.DAL.PlayerSession<T> playerSession)
        {
            if (playerSession == null)
            {
                return new PlayerSession(new Session(Guid.Empty, null, null), new ApplicationSession(new Session(Guid.Empty, null, null), Guid.Empty, 0), new Player(Guid.Empty, String.Empty), PlayerSessionType.LocalLogin);
            }

            var session = new Session(playerSession.Id, playerSession.StartedAt, playerSession.StoppedAt);
            // Each conversion resolves the application session and the player again by id through
            // their services, rather than caching them.
            var appSession = applicationSessionService.GetSession(playerSession.ApplicationSessionId);
            var player = playerService.GetPlayer(playerSession.PlayerId);

            return new PlayerSession(session, appSession, player, playerSession.PlayerSessionType);
        }

        /// <summary>
        /// Builds a new record that is not yet saved. Its ApplicationSessionId and PlayerId come
        /// from the current application session and the authenticated player at the moment of the
        /// call.
        /// </summary>
        public Framework.DAL.PlayerSession<T> Create()
        {
            return new Framework.DAL.PlayerSession<T>
            {
                ApplicationSessionId = applicationSessionService.GetCurrentSession().Id,
                PlayerId = playerService.AuthenticationService.AuthenticatedPlayer.Id,
                PlayerSessionType = PlayerSessionType.LocalLogin,
                StartedAt = DateTime.UtcNow,
                AppSpecificData = new T()
            };
        }
    }
}
