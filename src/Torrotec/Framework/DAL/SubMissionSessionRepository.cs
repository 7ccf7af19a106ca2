/*
 * Stores sub-mission sessions in a file under the persistent data path. Create assigns the Id and
 * the timestamps. Delete and Update find a record by Id and return 1 if it exists and 0 if not.
 * Every successful change rewrites the whole file at once.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

namespace Torrotec.Framework.DAL
{
    public class SubMissionSessionRepository<T> : Framework.Entities.SynchronisableJsonRepository<SubMissionSession<T>>
    {
        public SubMissionSessionRepository()
            : base(Application.persistentDataPath + "/data/sessions/sub_mission.dat", "subMissionSessions")
        {
            PrettifyRepository = false;
        }

        public override SubMissionSession<T> Create(SubMissionSession<T> t)
        {
            // Refuses records that already have an Id, so the same object cannot be added twice.
            if (t.Id != Guid.Empty) { throw new Exception("LevelSession Id already exists"); }
            t.Id = Guid.NewGuid();
            t.CreatedAt = DateTime.UtcNow;
            t.ModifiedAt = DateTime.UtcNow;
            records.Add(t);
            WriteFile();
            return t;
        }

        public override int Delete(SubMissionSession<T> t)
        {
            // SingleOrDefault throws if two records share the Id. A missing Id returns 0 and the
            // file is left alone.
            SubMissionSession<T> tOrg = records.SingleOrDefault(r => r.Id == t.Id);

            if (tOrg == null)
            {
                return 0;
            }

            records.Remove(tOrg);
            WriteFile();

            return 1;
        }

        public override int Update(SubMissionSession<T> t)
        {
            SubMissionSession<T> tOrg = records.SingleOrDefault(r => r.Id == t.Id);

            if (tOrg == null)
            {
                return 0;
            }

            // Score is copied here along with the ids, times and app data, so scores set on the
            // record survive the next Update. Id and CreatedAt stay as stored.
            tOrg.ModifiedAt = DateTime.UtcNow;
            tOrg.Score = t.Score;
            tOrg.MissionSessionId = t.MissionSessionId;
            tOrg.SubMissionId = t.SubMissionId;
            tOrg.StartedAt = t.StartedAt;
            tOrg.StoppedAt = t.StoppedAt;
            tOrg.AppSpecificData = t.AppSpecificData;
            WriteFile();
            return 1;
        }
    }
}
