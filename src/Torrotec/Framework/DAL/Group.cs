using System;
using System.Collections.Generic;
using Torrotec.Framework.Entities;
using UnityEngine;

namespace Torrotec.Framework.DAL
{
    /// <summary>
    /// A named group of levels; the file keeps their ids, and GroupService fills Levels.
    /// </summary>
    public class Group : BaseEntity
    {
        [SerializeField] private string name;
        /// <summary>
        /// Starts empty rather than null, and has no setter, so ids are changed through this list.
        /// </summary>
        [SerializeField] private List<Guid> levelIds = new List<Guid>();
        /// <summary>
        /// Private and not marked [SerializeField], so it is not saved with the ids. It stays null
        /// until set and does not follow changes to LevelIds.
        /// </summary>
        private List<Level> levels;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public List<Guid> LevelIds
        {
            get { return levelIds; }
        }

        public List<Level> Levels
        {
            get { return levels; }
            set { levels = value; }
        }
    }

    public class GroupRepository : SynchronisableJsonRepository<Group>
    {
        public GroupRepository()
            : base(Application.persistentDataPath + "/data/groups.dat", "groups")
        {
            PrettifyRepository = false;
        }
    }
}
