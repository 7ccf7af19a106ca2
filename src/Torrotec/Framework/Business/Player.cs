using System;

namespace Torrotec.Framework.Business
{
    /// <summary>
    /// A signed-in or stored player, by id and name.
    /// </summary>
    public class Player
    {
        private readonly Guid id;
        private readonly string name;

        public Player(Guid id, string name)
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
}
