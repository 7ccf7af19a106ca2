using Torrotec.Framework.Entities;
using UnityEngine;

namespace Torrotec.Framework.DAL
{
    /// <summary>
    /// An engine scene, by the name it is loaded with.
    /// </summary>
    public class Scene : BaseEntity
    {
        [SerializeField] private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }

    public class SceneRepository : SynchronisableJsonRepository<Scene>
    {
        public SceneRepository()
            : base(Application.persistentDataPath + "/data/scenes.dat", "scenes")
        {
            PrettifyRepository = false;
        }
    }
}
