/*
 * Holds a sub-mission session in business form: the id, the times, the parent mission session, the
 * level and the score. SubMissionSessionFactory turns a stored record into this object by looking
 * up the mission session and the level by id. It also creates new, unsaved records tied to the
 * current mission session. Unlike PlayerSessionFactory, it throws on a null record rather than
 * returning a placeholder.
 */
using Torrotec.Framework.DAL;
using System;

namespace Torrotec.Framework.Business
{
    public class SubMissionSession : Session
    {
        private MissionSession missionSession;
        private Level subMission;
        private int score;

        public SubMissionSession(Session session, MissionSession missionSession, Level subMission, int score) : base(session.Id, session.StartedAt, session.StoppedAt)
        {
            this.missionSession = missionSession;
            this.subMission = subMission;
            this.score = score;
        }

        public MissionSession MissionSession
        {
            get { return missionSession; }
        }

        public Level SubMission
        {
            get { return subMission; }
        }

        public int Score
        {
            get { return score; }
        }
    }

    /// <summary>
    /// Depends on the mission session service for parent lookups and on the level service for
    /// resolving SubMissionId.
    /// </summary>
    public class SubMissionSessionFactory<T> where T : new()
    {
        private IMissionSessionService missionSessionService;
        private LevelService levelService;

        public SubMissionSessionFactory(IMissionSessionService missionSessionService, LevelService levelService)
        {
            this.missionSessionService = missionSessionService;
            this.levelService = levelService;
        }

        public SubMissionSession Create( DAL.SubMissionSession<T> subMissionSession)
        {
            // A null record throws. This also covers SubMissionSessionService.GetCurrentSession
            // when no session is running.
            if (subMissionSession == null) { throw new Exception("submissionsession is null"); }

            var session = new Session(subMissionSession.Id, subMissionSession.StartedAt, subMissionSession.StoppedAt);
            // The parent mission session is resolved again on every conversion, through
            // GetSession.
            var missionSession = missionSessionService.GetSession(subMissionSession.MissionSessionId);
            var subMission = levelService.GetLevel(subMissionSession.SubMissionId);

            return new SubMissionSession(session, missionSession, subMission, subMissionSession.Score);
        }

        /// <summary>
        /// Score is left at the int default of 0, and Id is left for the repository's Create to
        /// assign.
        /// </summary>
        public DAL.SubMissionSession<T> Create(Guid subMissionId)
        {
            return new DAL.SubMissionSession<T>
            {
                MissionSessionId = missionSessionService.GetCurrentSession().Id,
                SubMissionId = subMissionId,
                StartedAt = DateTime.UtcNow,
                AppSpecificData = new T()
            };
        }
    }
}
