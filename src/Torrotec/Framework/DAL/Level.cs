using System;
using Torrotec.Framework.Entities;
using UnityEngine;

namespace Torrotec.Framework.DAL
{
    /// <summary>
    /// A playable level; the file keeps the ids of its scene and configuration, and LevelFactory
    /// fills Scene and Configuration from their repositories.
    /// </summary>
    public class Level : BaseEntity
    {
        [SerializeField] private string name;
        /// <summary>
        /// The two ids are what the file keeps.
        /// </summary>
        [SerializeField] private Guid sceneId;
        [SerializeField] private Guid configurationId;
        /// <summary>
        /// Private and not marked [SerializeField], so these two are not saved. They stay null
        /// until set, and setting SceneId or ConfigurationId does not change them.
        /// </summary>
        private Scene scene;
        private Configuration configuration;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Guid SceneId
        {
            get { return sceneId; }
            set { sceneId = value; }
        }

        public Guid ConfigurationId
        {
            get { return configurationId; }
            set { configurationId = value; }
        }

        public Scene Scene
        {
            get { return scene; }
            set { scene = value; }
        }

        public Configuration Configuration
        {
            get { return configuration; }
            set { configuration = value; }
        }
    }

    public class LevelRepository : SynchronisableJsonRepository<Level>
    {
        public LevelRepository()
            : base(Application.persistentDataPath + "/data/levels.dat", "levels")
        {
            PrettifyRepository = false;
        }
    }
}
