using System.Collections.Generic;
using Torrotec.Framework.Entities;
using UnityEngine;

namespace Torrotec.Framework.DAL
{
    /// <summary>
    /// A named set of settings; each value is kept as an invariant-culture string.
    /// </summary>
    public class Configuration : BaseEntity
    {
        [SerializeField] private string name;
        /// <summary>
        /// Created with the record, so Values is never null on a new Configuration.
        /// </summary>
        [SerializeField] private Dictionary<string, string> values = new Dictionary<string, string>();

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Dictionary<string, string> Values
        {
            // There is no setter, so callers edit this dictionary in place.
            get { return values; }
        }
    }

    public class ConfigurationRepository : SynchronisableJsonRepository<Configuration>
    {
        public ConfigurationRepository()
            : base(Application.persistentDataPath + "/data/configurations.dat", "configurations")
        {
            PrettifyRepository = false;
        }
    }
}
