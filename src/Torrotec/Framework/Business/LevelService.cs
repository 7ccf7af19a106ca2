/*
 * Passes level lookups to LevelFactory, so each level comes back with its Scene and Configuration
 * filled.
 */
using System;
using Torrotec.Framework.DAL;

namespace Torrotec.Framework.Business
{
    public class LevelService
    {
        private LevelFactory levelFactory;

        public LevelService(LevelFactory levelFactory)
        {
            this.levelFactory = levelFactory;
        }

        public Level GetLevel(Guid levelId)
        {
            return levelFactory.Create(levelId);
        }
    }
}
