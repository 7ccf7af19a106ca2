/*
 * The stored form of a sub-mission session. It links to its mission session and its level by id
 * and carries a score and app-specific data of type T.
 */
using Torrotec.Framework.Entities;
using System;
using UnityEngine;

namespace Torrotec.Framework.DAL
{
    public class SubMissionSession<T> : Session
    {
        /// <summary>
        /// Filled from the mission service's current session when the record is created; the
        /// business factory resolves it through GetSession.
        /// </summary>
        [SerializeField] private Guid missionSessionId;
        /// <summary>
        /// The level id, which SubMissionSessionFactory passes to LevelService.GetLevel.
        /// </summary>
        [SerializeField] private Guid subMissionId;
        /// <summary>
        /// Score is kept here, and the repository's update copies it.
        /// </summary>
        [SerializeField] private int score;
        [SerializeField] private T appSpecificData;

        public SubMissionSession() : base()
        {
        }

        public Guid MissionSessionId
        {
            get { return missionSessionId; }
            set { missionSessionId = value; }
        }

        public Guid SubMissionId
        {
            get { return subMissionId; }
            set { subMissionId = value; }
        }

        public int Score
        {
            get { return score; }
            set { score = value; }
        }

        public T AppSpecificData
        {
            get { return appSpecificData; }
            set { appSpecificData = value; }
        }
    }
}
