/*
 * Loads a level by id and fills in its Scene and Configuration, found by the SceneId and
 * ConfigurationId that the level itself holds.
 */
using System;
using Torrotec.Framework.DAL;

namespace Torrotec.Framework.Business
{
    /// <summary>
    /// Gives the stored level with its Scene and Configuration filled from their repositories.
    /// </summary>
    public class LevelFactory
    {
        private LevelRepository levels;
        private SceneRepository scenes;
        private ConfigurationRepository configurations;

        public LevelFactory(LevelRepository levelRepository, SceneRepository sceneRepository, ConfigurationRepository configurationRepository)
        {
            levels = levelRepository;
            scenes = sceneRepository;
            configurations = configurationRepository;
        }

        public Level Create(Guid levelId)
        {
            Level level = levels.Find(l => l.Id == levelId);
            // This lookup must come after the level lookup, because it reads level.SceneId.
            level.Scene = scenes.Find(s => s.Id == level.SceneId);
            level.Configuration = configurations.Find(c => c.Id == level.ConfigurationId);
            return level;
        }
    }
}
