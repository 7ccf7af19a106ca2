using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Torrotec.Framework
{
    /// <summary>
    /// Loads scenes in the background without showing them, then on Present shows them and
    /// unloads the scenes to dispose. Ticked by the ScenePreloadingService that hands it out.
    /// </summary>
    public class ScenePreloader
    {
        private readonly List<string> scenesToLoad = new List<string>();
        private readonly List<string> scenesToDispose = new List<string>();
        private readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        private PreloaderState state = PreloaderState.Idle;
        private bool presentRequested;

        public event LoadingStarted LoadingStarted;
        public event PreLoadingDone PreLoadingDone;
        public event PresentingDone PresentingDone;

        public void AddScene(string sceneName)
        {
            scenesToLoad.Add(sceneName);
        }

        public void AddSceneToDispose(string sceneName)
        {
            scenesToDispose.Add(sceneName);
        }

        public void Load()
        {
            foreach (string sceneName in scenesToLoad)
            {
                AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
                operation.allowSceneActivation = false;
                operations.Add(operation);
            }
            scenesToLoad.Clear();
            state = PreloaderState.Loading;
            if (LoadingStarted != null)
            {
                LoadingStarted();
            }
        }

        /// <summary>
        /// Shows the loaded scenes; called while still loading, it shows them once they are loaded.
        /// </summary>
        public void Present()
        {
            presentRequested = true;
        }

        /// <summary>
        /// Moves the loading along; called every frame.
        /// </summary>
        public void Tick()
        {
            if (state == PreloaderState.Loading && operations.All(o => o.progress >= 0.9f))
            {
                state = PreloaderState.Loaded;
                if (PreLoadingDone != null)
                {
                    PreLoadingDone();
                }
            }
            if (state == PreloaderState.Loaded && presentRequested)
            {
                operations.ForEach(o => o.allowSceneActivation = true);
                state = PreloaderState.WaitingForActivation;
            }
            else if (state == PreloaderState.WaitingForActivation && operations.All(o => o.isDone))
            {
                foreach (string sceneName in scenesToDispose)
                {
                    SceneManager.UnloadSceneAsync(sceneName);
                }
                scenesToDispose.Clear();
                operations.Clear();
                presentRequested = false;
                state = PreloaderState.Idle;
                if (PresentingDone != null)
                {
                    PresentingDone();
                }
            }
        }
    }
}
