using Torrotec.Framework.DAL;

namespace Torrotec.Framework.Business
{
    /// <summary>
    /// Bound in the application's graph; nothing calls it yet.
    /// </summary>
    public class UserService
    {
        private UserRepository users;

        public UserService(UserRepository userRepository)
        {
            users = userRepository;
        }
    }
}
