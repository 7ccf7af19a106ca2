using Torrotec.Framework.Entities;
using UnityEngine;

namespace Torrotec.Framework.DAL
{
    /// <summary>
    /// A language the texts can be shown in.
    /// </summary>
    public class Language : BaseEntity
    {
        /// <summary>
        /// Name is the only field this class adds to BaseEntity.
        /// </summary>
        [SerializeField] private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }

    public class LanguageRepository : SynchronisableJsonRepository<Language>
    {
        /// <summary>
        /// Each repository keeps its own file under persistentDataPath/data.
        /// </summary>
        public LanguageRepository()
            : base(Application.persistentDataPath + "/data/languages.dat", "languages")
        {
            PrettifyRepository = false;
        }
    }
}
