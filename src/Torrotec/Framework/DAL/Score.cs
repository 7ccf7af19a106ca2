using Torrotec.Framework.Entities;
using UnityEngine;

namespace Torrotec.Framework.DAL
{
    /// <summary>
    /// A score record; nothing reads or writes scores yet, so it holds only the base fields.
    /// </summary>
    public class Score : BaseEntity
    {
    }

    public class ScoreRepository : SynchronisableJsonRepository<Score>
    {
        public ScoreRepository()
            : base(Application.persistentDataPath + "/data/scores.dat", "scores")
        {
            PrettifyRepository = false;
        }
    }
}
