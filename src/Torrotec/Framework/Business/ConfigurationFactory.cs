/*
 * Defines the business-layer Configuration, an immutable pair of id and name, and a factory that
 * copies both from the data-layer Configuration.
 */
using System;
using DAL = Torrotec.Framework.DAL;

namespace Torrotec.Framework.Business
{
    public class Configuration
    {
        private readonly Guid id;
        private readonly string name;

        public Configuration(Guid id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public Guid Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }
    }

    public class ConfigurationFactory
    {
        public Configuration Create(DAL.Configuration configuration)
        {
            return new Configuration(configuration.Id, configuration.Name);
        }
    }
}
