/*
 * The stored form of a mission session. It links to its player session by id and carries a score,
 * a difficulty, a sub-mission count and app-specific data of type T. The start and stop times and
 * the derived state come from the base Session.
 */
using Torrotec.Framework.Entities;
using System;
using UnityEngine;

namespace Torrotec.Framework.DAL
{
    public class MissionSession<T> : Session
    {
        /// <summary>
        /// Refers to the owning player session by id only. The repository's Update copies this
        /// value.
        /// </summary>
        [SerializeField] private Guid playerSessionId;
        [SerializeField] private int score;
        [SerializeField] private int difficulty;
        [SerializeField] private int subMissionSessionCount;
        /// <summary>
        /// Its type is chosen by the service's T. MissionSessionFactory is the one that supplies
        /// it.
        /// </summary>
        [SerializeField] private T appSpecificData;
         
        public MissionSession() : base()
        {
        }

        public Guid PlayerSessionId
        {
            get { return playerSessionId; }
            set { playerSessionId = value; }
        }

        public int Score
        {
            get { return score; }
            set { score = value; }
        }

        public int Difficulty
        {
            get { return difficulty; }
            set { difficulty = value; }
        }

        public int SubMissionSessionCount
        {
            get { return subMissionSessionCount; }
            set { subMissionSessionCount = value; }
        }

        public T AppSpecificData
        {
            get { return appSpecificData; }
            set { appSpecificData = value; }
        }
    }
}
