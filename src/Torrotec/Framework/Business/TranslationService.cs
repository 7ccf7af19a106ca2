using Torrotec.Framework.DAL;

namespace Torrotec.Framework.Business
{
    /// <summary>
    /// Bound in the application's graph; nothing calls it yet.
    /// </summary>
    public class TranslationService
    {
        private LanguageRepository languages;

        public TranslationService(LanguageRepository languageRepository)
        {
            languages = languageRepository;
        }
    }
}
