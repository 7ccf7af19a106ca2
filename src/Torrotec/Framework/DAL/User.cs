using Torrotec.Framework.Entities;
using UnityEngine;

namespace Torrotec.Framework.DAL
{
    /// <summary>
    /// A user who signs in with a name and a pin.
    /// </summary>
    public class User : BaseEntity
    {
        [SerializeField] private string name;
        /// <summary>
        /// Kept as a string, so a pin such as 0042 keeps its leading zeros.
        /// </summary>
        [SerializeField] private string pin;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Pin
        {
            get { return pin; }
            set { pin = value; }
        }
    }

    public class UserRepository : SynchronisableJsonRepository<User>
    {
        /// <summary>
        /// Stored in users.dat under persistentDataPath/data.
        /// </summary>
        public UserRepository()
            : base(Application.persistentDataPath + "/data/users.dat", "users")
        {
            PrettifyRepository = false;
        }
    }
}
