/*
 * Stores a location string in the current player session's app-specific data and persists it
 * through the repository.
 */
using Torrotec.Framework.Business;
using Torrotec.Framework.DAL;
namespace TelteTia
{
    public class PlayerLocationService
    {
        private PlayerSessionRepository<CustomPlayerSessionData> playerSessions;
        private IPlayerSessionService playerSessionService;

        public PlayerLocationService(PlayerSessionRepository<CustomPlayerSessionData> playerSessionRepository, IPlayerSessionService playerSessionService)
        {
            playerSessions = playerSessionRepository;
            this.playerSessionService = playerSessionService;
        }

        /// <summary>
        /// Requires a current player session; the repository copy with its id is changed and then
        /// written back with Update.
        /// </summary>
        public void SetLocation(string location)
        {
            var session = playerSessions.Find(ps => ps.Id == playerSessionService.GetCurrentSession().Id);
            session.AppSpecificData.Location = location;
            playerSessions.Update(session);
        }
    }
}
