/*
 * MissionSessionFactory converts between stored mission records and the read-only MissionSession.
 * Create with a record rebuilds the base session and fetches the owning player session through
 * IPlayerSessionService. Create without arguments makes a new, unsaved record tied to the current
 * player session.
 */
using Torrotec.Framework.DAL;
using System;

namespace Torrotec.Framework.Business
{
    /// <summary>
    /// A read-only business view of a stored mission record.
    /// </summary>
    public class MissionSession : Session
    {
        private PlayerSession playerSession;
        private int score;
        private Difficulty difficulty;
        private int subMissionSessionCount;

        public MissionSession(Session session, PlayerSession playerSession, int score, int difficulty, int subMissionSessionCount)
            : base(session.Id, session.StartedAt, session.StoppedAt)
        {
            this.playerSession = playerSession;
            this.score = score;
            // The stored int is cast to Difficulty as it stands, so a number outside the enum's
            // members is kept unchanged.
            this.difficulty = (Difficulty)difficulty;
            this.subMissionSessionCount = subMissionSessionCount;
        }

        public PlayerSession PlayerSession
        {
            get { return playerSession; }
        }

        public int Score
        {
            get { return score; }
        }

        public Difficulty Difficulty
        {
            get { return difficulty; }
        }

        public int SubMissionSessionCount
        {
            get { return subMissionSessionCount; }
        }
    }

    public class MissionSessionFactory<T> where T : new()
    {
        IPlayerSessionService playerSessionService;

        public MissionSessionFactory(IPlayerSessionService playerSessionService)
        {
            this.playerSessionService = playerSessionService;
        }

        public MissionSession Create(Framework.DAL.MissionSession<T> missionSession)
        {
            // A null record throws here instead of failing later on a member access.
            if (missionSession == null) { throw new Exception("missionSession is null"); }

            var session = new Session(missionSession.Id, missionSession.StartedAt, missionSession.StoppedAt);
            // The player session is looked up afresh on every conversion.
            var playerSession = playerSessionService.GetSession(missionSession.PlayerSessionId);

            return new MissionSession(session, playerSession, missionSession.Score, missionSession.Difficulty, missionSession.SubMissionSessionCount);
        }

        public Framework.DAL.MissionSession<T> Create()
        {
            // This takes the current player session's id, so a player session must be running.
            // Difficulty starts at 0, and AppSpecificData is a fresh T, which is why T needs
            // new().
            return new Framework.DAL.MissionSession<T>
            {
                PlayerSessionId = playerSessionService.GetCurrentSession().Id,
                Difficulty = 0,
                StartedAt = DateTime.UtcNow,
                AppSpecificData = new T()
            };
        }
    }
}
