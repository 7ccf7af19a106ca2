/*
 * Stores application sessions in a file under the persistent data path and changes them in memory
 * through the inherited records list. Every successful Create, Delete or Update rewrites the file
 * at once. Delete and Update find records by Id and return 1 or 0 as the count of affected
 * records.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using Torrotec.Framework.Business;

namespace Torrotec.Framework.DAL
{
    public class ApplicationSessionRepository<T> : Framework.Entities.SynchronisableJsonRepository<ApplicationSession<T>>
    {
        public ApplicationSessionRepository()
            : base(Application.persistentDataPath + "/data/sessions/application.dat", "applicationSessions")
        {
            PrettifyRepository = false;
        }

        public override ApplicationSession<T> Create(ApplicationSession<T> t)
        {
            // A record that already has an Id is refused, so each object can be created only once.
            if (t.Id != Guid.Empty) { throw new Exception("LevelSession Id already exists"); }
            t.Id = Guid.NewGuid();
            t.CreatedAt = DateTime.UtcNow;
            t.ModifiedAt = DateTime.UtcNow;
            records.Add(t);
            WriteFile();
            return t;
        }

        public override int Delete(ApplicationSession<T> t)
        {
            // SingleOrDefault throws if two stored records share this Id; an unknown Id returns 0
            // and does not write the file.
            ApplicationSession<T> tOrg = records.SingleOrDefault(r => r.Id == t.Id);

            if (tOrg == null)
            {
                return 0;
            }

            records.Remove(tOrg);
            WriteFile();

            return 1;
        }

        public override int Update(ApplicationSession<T> t)
        {
            ApplicationSession<T> tOrg = records.SingleOrDefault(r => r.Id == t.Id);

            if (tOrg == null)
            {
                return 0;
            }

            // Only the listed fields and ModifiedAt are copied onto the stored record; its Id and
            // CreatedAt stay as they were.
            tOrg.ModifiedAt = DateTime.UtcNow;
            tOrg.ApplicationId = t.ApplicationId;
            tOrg.SystemInfo = t.SystemInfo;
            tOrg.StartedAt = t.StartedAt;
            tOrg.StoppedAt = t.StoppedAt;
            tOrg.AppSpecificData = t.AppSpecificData;
            WriteFile();
            return 1;
        }
    }

}
