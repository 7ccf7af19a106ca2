using System.Collections.Generic;
using Zenject;

namespace Torrotec.Framework
{
    /// <summary>
    /// Hands out scene preloaders from the container and ticks them every frame; PresentingDone is
    /// raised whenever one of them has presented its scenes.
    /// </summary>
    public class ScenePreloadingService : ITickable
    {
        private readonly DiContainer container;
        private readonly List<ScenePreloader> preloaders = new List<ScenePreloader>();

        public event PresentingDone PresentingDone;

        public ScenePreloadingService(DiContainer container)
        {
            this.container = container;
        }

        public ScenePreloader GetScenePreloader()
        {
            ScenePreloader preloader = container.Resolve<ScenePreloader>();
            preloader.PresentingDone += OnPresentingDone;
            preloaders.Add(preloader);
            return preloader;
        }

        public void Tick()
        {
            foreach (ScenePreloader preloader in preloaders.ToArray())
            {
                preloader.Tick();
            }
        }

        private void OnPresentingDone()
        {
            if (PresentingDone != null)
            {
                PresentingDone();
            }
        }
    }
}
