/*
 * Defines the stored player session record and the repository that keeps these records in a file
 * under the persistent data path. A record links an application session and a player by id and
 * carries a login type, a mission session count and app-specific data. The repository assigns the
 * Id on Create, matches records by Id for Delete and Update, and rewrites the file after each
 * successful change.
 */
using Torrotec.Framework.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace Torrotec.Framework.DAL
{
    public class PlayerSession<T> : Session
    {
        /// <summary>
        /// Set from the current application session when PlayerSessionFactory builds a new record.
        /// </summary>
        [SerializeField] private Guid applicationSessionId;
        [SerializeField] private Guid playerId;
        [SerializeField] private PlayerSessionType playerSessionType;
        [SerializeField] private int missionSessionCount;
        [SerializeField] private T appSpecificData;
        /// <summary>
        /// Every new record starts with this fixed group id. No property exposes it, and Update
        /// does not copy it.
        /// </summary>
        [SerializeField] private Guid groupId = new Guid("8eb4fa35-5b67-43fa-96e4-23699e9da57b");

        public PlayerSession() : base() { }

        public Guid ApplicationSessionId
        {
            get { return applicationSessionId; }
            set { applicationSessionId = value; }
        }

        public Guid PlayerId
        {
            get { return playerId; }
            set { playerId = value; }
        }

        public PlayerSessionType PlayerSessionType
        {
            get { return playerSessionType; }
            set { playerSessionType = value; }
        }

        public int MissionSessionCount
        {
            get { return missionSessionCount; }
            set { missionSessionCount = value; }
        }

        /// <summary>
        /// PlayerSessionFactory fills this with a fresh T for each new record.
        /// </summary>
        public T AppSpecificData
        {
            get { return appSpecificData; }
            set { appSpecificData = value; }
        }
    }

    public class PlayerSessionRepository<T> : Torrotec.Framework.Entities.SynchronisableJsonRepository<PlayerSession<T>>
    {
        public PlayerSessionRepository()
            : base(Application.persistentDataPath + "/data/sessions/player.dat", "playerSessions")
        {
            PrettifyRepository = false;
        }

        /// <summary>
        /// Assigns a new Guid and sets both CreatedAt and ModifiedAt to the same moment. The record
        /// is added by reference, and the file is written.
        /// </summary>
        public override PlayerSession<T> Create(PlayerSession<T> t)
        {
            // Only records that have never been stored are accepted.
            if (t.Id != Guid.Empty) { throw new Exception("PlayerSession Id already exists"); }
            t.Id = Guid.NewGuid();
            t.CreatedAt = DateTime.UtcNow;
            t.ModifiedAt = DateTime.UtcNow;
            records.Add(t);
            WriteFile();
            return t;
        }

        public override int Delete(PlayerSession<T> t)
        {
            // The lookup is by Id only. SingleOrDefault throws if the Id occurs more than once,
            // and a missing Id returns 0 without writing.
            PlayerSession<T> tOrg = records.SingleOrDefault(r => r.Id == t.Id);

            if (tOrg == null)
            {
                return 0;
            }

            records.Remove(tOrg);
            WriteFile();

            return 1;
        }

        public override int Update(PlayerSession<T> t)
        {
            PlayerSession<T> tOrg = records.SingleOrDefault(r => r.Id == t.Id);

            if (tOrg == null)
            {
                return 0;
            }

            // ModifiedAt is refreshed and six fields are copied. Id, CreatedAt,
            // MissionSessionCount and the group id keep their stored values.
            tOrg.ModifiedAt = DateTime.UtcNow;
            tOrg.ApplicationSessionId = t.ApplicationSessionId;
            tOrg.PlayerId = t.PlayerId;
            tOrg.PlayerSessionType = t.PlayerSessionType;
            tOrg.StartedAt = t.StartedAt;
            tOrg.StoppedAt = t.StoppedAt;
            tOrg.AppSpecificData = t.AppSpecificData;
            WriteFile();
            return 1;
        }
    }
}
