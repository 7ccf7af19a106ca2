using Torrotec.Framework.DAL;

namespace Torrotec.Framework.Business
{
    /// <summary>
    /// Bound in the application's graph; nothing calls it yet.
    /// </summary>
    public class ScoreService
    {
        private ScoreRepository scores;

        public ScoreService(ScoreRepository scoreRepository)
        {
            scores = scoreRepository;
        }
    }
}
