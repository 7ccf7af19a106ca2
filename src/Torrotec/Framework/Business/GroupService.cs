using System.Linq;
using Torrotec.Framework.DAL;

namespace Torrotec.Framework.Business
{
    public class GroupService
    {
        private GroupRepository groups;
        private LevelFactory levelFactory;

        public GroupService(GroupRepository groupRepository, LevelFactory levelFactory)
        {
            groups = groupRepository;
            this.levelFactory = levelFactory;
        }

        /// <summary>
        /// The stored group with its levels resolved, in the order the group lists them.
        /// </summary>
        public Group GetGroup(string name)
        {
            Group group = groups.Find(g => g.Name == name);
            group.Levels = group.LevelIds.Select(id => levelFactory.Create(id)).ToList();
            return group;
        }
    }
}
