/*
 * Drives an endless mission by combining the framework's mission session with its repository to
 * track score, difficulty and completed scenarios. Levels come from the "Endless" group as a
 * shuffled queue whose head is the current level. Completing or failing a level pops the head;
 * when the last one is consumed the queue is reshuffled, and every rebuild raises the stored
 * difficulty by one. StartSession must be called first so that a session and the group exist.
 */
using System.Collections.Generic;
using System.Linq;
using Torrotec.Framework;
using Torrotec.Framework.Business;
using Torrotec.Framework.DAL;
using UnityEngine;

namespace TelteTia
{
    public class MissionSessionService
    {
        private MissionSessionRepository<CustomMissionSessionData> missionSessions;
        private IMissionSessionService missionSessionService;
        private GroupService groupService;
        private Group subMissionGroup;
        /// <summary>
        /// Queue of remaining levels; index 0 is the level currently being played.
        /// </summary>
        private List<Level> scenariosForMission = new List<Level>();


        public MissionSessionService(MissionSessionRepository<CustomMissionSessionData> missionSessionRepository, IMissionSessionService missionSessionService, GroupService groupService)
        {
            missionSessions = missionSessionRepository;
            this.missionSessionService = missionSessionService;
            this.groupService = groupService;
        }

        /// <summary>
        /// Requires a running session: GetCurrentSession returns null otherwise and this read
        /// dereferences it.
        /// </summary>
        public int Score
        {
            get { return GetCurrentSession().Score; }
        }

        public bool SessionRunning
        {
            get { return GetCurrentSession() != null; }
        }

        public Difficulty Difficulty
        {
            get
            {
                // Reports Difficulty.None when no session is running, instead of reading a null
                // session.
                return SessionRunning ? (Difficulty)GetCurrentSession().Difficulty : Difficulty.None;
            }
        }

        public int CompletedScenarios
        {
            get { return GetCurrentSession().AppSpecificData.CompletedScenarios; }
        }

        /// <summary>
        /// Looks up the repository copy whose id matches the framework's current session; any
        /// exception, such as no current session, yields null, and each call repeats the lookup.
        /// </summary>
        private MissionSession<CustomMissionSessionData> GetCurrentSession()
        {
            try
            {
                return missionSessions.Find(s => s.Id == missionSessionService.GetCurrentSession().Id);
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Peeks without removing: it rebuilds the queue if it is empty and returns null if the
        /// group still yields no levels.
        /// </summary>
        public Level GetNextLevel()
        {
            if (scenariosForMission.Count == 0)
                CreateShuffledLevelList();
            if (scenariosForMission.Count == 0)
                return null;
            return scenariosForMission[0];
        }

        /// <summary>
        /// Adds the points to the session, persists it, then advances the queue; when one level is
        /// left it is passed to the rebuild so the new order does not start with it. Example: queue
        /// [C], rebuild shuffles to [C,A,B], swap gives [A,C,B].
        /// </summary>
        public void CompleteLevel(int points)
        {
           
            GetCurrentSession().AppSpecificData.CompletedScenarios++;
            GetCurrentSession().Score += points;
            missionSessions.Update(GetCurrentSession());

            if (scenariosForMission.Count == 1)
                CreateShuffledLevelList(scenariosForMission[0]);
            else
                scenariosForMission.RemoveAt(0);
        }

        /// <summary>
        /// Advances the queue exactly like CompleteLevel but leaves score and completed count
        /// unchanged.
        /// </summary>
        public void FailLevel()
        {
            
            if (scenariosForMission.Count == 1)
                CreateShuffledLevelList(scenariosForMission[0]);
            else
                scenariosForMission.RemoveAt(0);
        }

        /// <summary>
        /// The framework session is started first so GetCurrentSession finds it, and the group is
        /// loaded before the rebuild reads subMissionGroup; the first build already raises
        /// difficulty by one.
        /// </summary>
        public void StartSession()
        {
            missionSessionService.StartSession();
            subMissionGroup = groupService.GetGroup("Endless");
            
            CreateShuffledLevelList();
        }

        public void EndSession()
        {
            missionSessionService.EndSession();
        }

        /// <summary>
        /// On any exception a warning is logged and the list keeps whatever state it reached before
        /// the throw.
        /// </summary>
        private void CreateShuffledLevelList(Level lastLevel = null)
        {
            try
            {
                GetCurrentSession().Difficulty++;
                scenariosForMission = new List<Level>();
                foreach (var level in subMissionGroup.Levels)
                {
                    scenariosForMission.Add(level);
                }
                scenariosForMission.Shuffle();
                // Reference comparison; when the shuffle puts the previous level first it is
                // swapped with the second.
                if (lastLevel != null && lastLevel == scenariosForMission[0])
                    scenariosForMission.Swap(0, 1);
            }
            catch
            {
                Debug.LogWarning("no levels");
            }
        }
    }
}
