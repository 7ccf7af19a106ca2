/*
 * Stores mission sessions in a file under the persistent data path. Create assigns the Id and the
 * timestamps, Delete removes a record, and Update copies fields onto the stored record. Each of
 * them rewrites the file when it succeeds. Delete and Update return 1 if a record with that Id
 * exists and 0 otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

namespace Torrotec.Framework.DAL
{
    public class MissionSessionRepository<T> : Framework.Entities.SynchronisableJsonRepository<MissionSession<T>>
    {
        public MissionSessionRepository()
            : base(Application.persistentDataPath + "/data/sessions/mission.dat", "missionSessions")
        {
            PrettifyRepository = false;
        }

        public override MissionSession<T> Create(MissionSession<T> t)
        {
            // A non-empty Id is refused; Create is the only place an Id is assigned.
            if (t.Id != Guid.Empty) { throw new Exception("LevelSession Id already exists"); }
            t.Id = Guid.NewGuid();
            t.CreatedAt = DateTime.UtcNow;
            t.ModifiedAt = DateTime.UtcNow;
            records.Add(t);
            WriteFile();
            return t;
        }

        public override int Delete(MissionSession<T> t)
        {
            // SingleOrDefault throws if more than one record has this Id.
            MissionSession<T> tOrg = records.SingleOrDefault(r => r.Id == t.Id);

            if (tOrg == null)
            {
                return 0;
            }

            records.Remove(tOrg);
            WriteFile();

            return 1;
        }

        public override int Update(MissionSession<T> t)
        {
            MissionSession<T> tOrg = records.SingleOrDefault(r => r.Id == t.Id);

            if (tOrg == null)
            {
                return 0;
            }

            // MissionSessionService passes the same object it gave to Create. While that object is
            // still in records, the copies leave its values as they are; the update sets
            // ModifiedAt and writes the file.
            tOrg.ModifiedAt = DateTime.UtcNow;
            tOrg.PlayerSessionId = t.PlayerSessionId;
            tOrg.StartedAt = t.StartedAt;
            tOrg.StoppedAt = t.StoppedAt;
            tOrg.Score = t.Score;
            tOrg.Difficulty = t.Difficulty;
            tOrg.AppSpecificData = t.AppSpecificData;
            WriteFile();
            return 1;
        }
    }
}
