/*
 * Finds a configuration by name and reads or writes one value under a key. Values are stored as
 * strings and converted with the invariant culture, so "1.5" means one and a half on any locale.
 */
using System;
using System.Globalization;
using Torrotec.Framework.DAL;

namespace Torrotec.Framework.Business
{
    /// <summary>
    /// Reads and saves settings by configuration name and key, converted with the invariant culture.
    /// </summary>
    public class ConfigurationService
    {
        private ConfigurationRepository configurations;

        public ConfigurationService(ConfigurationRepository configurationRepository)
        {
            configurations = configurationRepository;
        }

        public T GetValue<T>(string configurationName, string key)
        {
            DAL.Configuration configuration = configurations.Find(c => c.Name == configurationName);
            // The stored string is converted to T, so for example "1.5" read as float gives 1.5f.
            return (T)Convert.ChangeType(configuration.Values[key], typeof(T), CultureInfo.InvariantCulture);
        }

        public void SetValue<T>(string configurationName, string key, T value)
        {
            DAL.Configuration configuration = configurations.Find(c => c.Name == configurationName);
            configuration.Values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
            // The change is only persisted because of this Update call.
            configurations.Update(configuration);
        }
    }
}
