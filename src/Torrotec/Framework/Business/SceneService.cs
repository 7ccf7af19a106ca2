using Torrotec.Framework.DAL;

namespace Torrotec.Framework.Business
{
    /// <summary>
    /// Bound in the application's graph; nothing calls it yet.
    /// </summary>
    public class SceneService
    {
        private SceneRepository scenes;

        public SceneService(SceneRepository sceneRepository)
        {
            scenes = sceneRepository;
        }
    }
}
