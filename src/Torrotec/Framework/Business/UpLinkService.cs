using Torrotec.Framework.Entities;
using Torrotec.TheWhiteBox;

namespace Torrotec.Framework.Business
{
    /// <summary>
    /// Would send the repository's records to the game's server; that server is not rebuilt, so it
    /// only keeps what it is given.
    /// </summary>
    public class UpLinkService<T> where T : BaseEntity
    {
        private IRepository<T> repository;
        private ApiInformation apiInformation;
        private TimeOutService timeOutService;

        public UpLinkService(IRepository<T> repository, ApiInformation apiInformation, TimeOutService timeOutService)
        {
            this.repository = repository;
            this.apiInformation = apiInformation;
            this.timeOutService = timeOutService;
        }
    }
}
