/*
 * Manages the session for a single level: it starts and ends it, sets the time limit from the
 * level's configuration by mission difficulty, counts down the time left, and records the result.
 * The repository session is cached in currentSession and refetched whenever its id differs from
 * the framework's current one. EndSession keeps the finished session so PreviousLevel can rebuild
 * its level.
 */
using Torrotec.Framework;
using Torrotec.Framework.Business;
using Torrotec.Framework.DAL;

namespace TelteTia
{
    public class SubMissionSessionService
    {
        private SubMissionSessionRepository<CustomSubMissionSessionData> subMissions;
        private IMissionSessionService missionSessionService;
        private ISubMissionSessionService subMissionSessionService;
        private LevelFactory levelFactory;

        /// <summary>
        /// Cache of the repository session; refreshed in CurrentSubMission when its id no longer
        /// matches.
        /// </summary>
        private SubMissionSession<CustomSubMissionSessionData> currentSession = null;
        private SubMissionSession<CustomSubMissionSessionData> previousSession;

        private ConfigurationService configurationService;

        public SubMissionSessionService(SubMissionSessionRepository<CustomSubMissionSessionData> subMissionRepository, ISubMissionSessionService subMissionSessionService, IMissionSessionService missionSessionService, ConfigurationService configurationService, LevelFactory levelFactory)
        {
            subMissions = subMissionRepository;
            this.subMissionSessionService = subMissionSessionService;
            this.missionSessionService = missionSessionService;
            this.levelFactory = levelFactory;
            this.configurationService = configurationService;
        }

        /// <summary>
        /// Refreshes the cache if it is stale, then refetches by id and returns that object's data,
        /// so writes through it change the repository copy.
        /// </summary>
        private CustomSubMissionSessionData CurrentSubMission
        {
            get
            {
                	// check if our local cache isn't out of sync.
                if (currentSession == null || currentSession.Id != subMissionSessionService.GetCurrentSessionId())
                    currentSession = subMissions.Find(s => s.Id == subMissionSessionService.GetCurrentSession().Id);
                return subMissions.Find(s => s.Id == currentSession.Id).AppSpecificData;
            }
        }

        /// <summary>
        /// Returns null on any exception, for example when no sub-mission session is current.
        /// </summary>
        public Level CurrentLevel
        {
            get
            {
                try
                {
                    return subMissionSessionService.GetCurrentSession().SubMission;
                }
                catch
                {
                    return null; 
                }

            }
        }

        /// <summary>
        /// Null until EndSession has been called at least once.
        /// </summary>
        public Level PreviousLevel
        {
            // Builds a new Level through the factory from the stored SubMissionId on each read.
            get { return previousSession == null ? null : levelFactory.Create(previousSession.SubMissionId); }
        }

        public bool SessionRunning
        {
            get { return subMissionSessionService.IsSessionRunning(); }
        }

        public float TimeForScenario
        {
            // With no session running the time is reported as positive infinity rather than
            // touching CurrentSubMission.
            get { return (SessionRunning) ? CurrentSubMission.TimeForScenario : float.PositiveInfinity; }
        }

        public float TimeLeft
        {
            get { return (SessionRunning) ? CurrentSubMission.TimeLeft : float.PositiveInfinity; }
        }

        /// <summary>
        /// Starting first makes CurrentSubMission switch to the new session. The time value is
        /// looked up in the level's configuration under a key chosen by mission difficulty, e.g.
        /// Hard → "HardTime"; TimeLeft starts equal to it and the session is then persisted.
        /// </summary>
        public void StartSession(Level level)
        {
            subMissionSessionService.StartSession(level.Id);
            CurrentSubMission.TimeForScenario = configurationService.GetValue<float>(level.Configuration.Name, GetTimeForScenario(missionSessionService.GetCurrentSession().Difficulty));
            CurrentSubMission.TimeLeft = CurrentSubMission.TimeForScenario;
            subMissions.Update(subMissions.Find(s => s.Id == subMissionSessionService.GetCurrentSession().Id));
        }

        /// <summary>
        /// The session is captured before EndSession, because afterwards the framework's current
        /// session no longer points to it; the result is written first for the same reason.
        /// </summary>
        public void EndSession(SubMissionResult result)
        {
            previousSession = subMissions.Find(s => s.Id == subMissionSessionService.GetCurrentSession().Id);
            CurrentSubMission.LevelResult = result;
            subMissionSessionService.EndSession();
        }

        /// <summary>
        /// Requires a running session. The value is clamped at zero: 0.3 left minus 0.5 gives -0.2,
        /// which is set to 0.
        /// </summary>
        public void Tick(float deltaTime)
        {
            CurrentSubMission.TimeLeft -= deltaTime;
            if (CurrentSubMission.TimeLeft < 0)
                CurrentSubMission.TimeLeft = 0;
        }

        /// <summary>
        /// None and any value not listed fall back to the "EasyTime" key.
        /// </summary>
        string GetTimeForScenario(Difficulty difficulty)
        {
            switch (difficulty)
            {
                case Difficulty.None:
                    return "EasyTime";
                case Difficulty.Easy:
                    return "EasyTime";
                case Difficulty.Moderate:
                    return "ModerateTime";
                case Difficulty.Hard:
                    return "HardTime";
                case Difficulty.VeryHard:
                    return "VeryHardTime";
                case Difficulty.VeryVeryHard:
                    return "VeryVeryHardTime";
                default:
                    return "EasyTime";
            }
        }
    }
}
