using System;
using Torrotec.Framework.DAL;

namespace Torrotec.Framework.Business
{
    /// <summary>
    /// Gives players by id from the stored users, and the service that signs them in.
    /// </summary>
    public class PlayerService
    {
        private AuthenticationService authenticationService;
        private UserRepository users;

        public PlayerService(AuthenticationService authenticationService, UserRepository userRepository)
        {
            this.authenticationService = authenticationService;
            users = userRepository;
        }

        public AuthenticationService AuthenticationService
        {
            get { return authenticationService; }
        }

        public Player GetPlayer(Guid playerId)
        {
            User user = users.Find(u => u.Id == playerId);
            return new Player(user.Id, user.Name);
        }
    }
}
