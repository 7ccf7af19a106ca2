using Torrotec.Framework.DAL;

namespace Torrotec.Framework.Business
{
    /// <summary>
    /// Signs users of the user repository in and keeps the player who signed in last.
    /// </summary>
    public class AuthenticationService
    {
        private UserRepository users;
        private Player authenticatedPlayer;

        public AuthenticationService(UserRepository userRepository)
        {
            users = userRepository;
        }

        /// <summary>
        /// Null until a sign-in succeeds.
        /// </summary>
        public Player AuthenticatedPlayer
        {
            get { return authenticatedPlayer; }
        }

        /// <summary>
        /// Answers UsernameIncorrect or PinIncorrect with a null player, or Success with the player.
        /// </summary>
        public void SignIn(string name, string pin, PlayerAuthenticationResponse response)
        {
            User user = users.Find(u => u.Name == name);

            if (user == null)
            {
                response(PlayerAuthenticationResult.UsernameIncorrect, null);
                return;
            }

            if (user.Pin != pin)
            {
                response(PlayerAuthenticationResult.PinIncorrect, null);
                return;
            }

            authenticatedPlayer = new Player(user.Id, user.Name);
            response(PlayerAuthenticationResult.Success, authenticatedPlayer);
        }
    }
}
