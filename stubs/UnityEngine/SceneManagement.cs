// Stand-in for UnityEngine.SceneManagement: scenes built by the host's registry, loaded and
// unloaded by name, with the engine's loaded/unloaded callbacks, and UnityEngine.AsyncOperation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Progress of a scene load that can wait before it is shown.
    /// </summary>
    public class AsyncOperation
    {
        internal string sceneName;
        internal bool done;

        public bool allowSceneActivation = true;

        public bool isDone
        {
            get { return done; }
        }

        /// <summary>
        /// 0.9 while a loaded scene waits for activation, 1 when done, as the engine reports.
        /// </summary>
        public float progress
        {
            get { return done ? 1f : 0.9f; }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    /// <summary>
    /// The engine's record of one scene.
    /// </summary>
    internal class SceneState
    {
        internal string name;
        internal bool loaded;

        internal SceneState(string name)
        {
            this.name = name;
        }
    }

    /// <summary>
    /// A handle to a scene.
    /// </summary>
    public struct Scene
    {
        internal SceneState state;

        internal Scene(SceneState state)
        {
            this.state = state;
        }

        public string name
        {
            get { return state == null ? null : state.name; }
        }

        public GameObject[] GetRootGameObjects()
        {
            SceneState own = state;
            return Engine.AllObjects().Where(go => go.transform.parent == null && go.sceneState == own).ToArray();
        }
    }

    /// <summary>
    /// Loads scenes by name from the registry the host fills (Engine.RegisterScene); an unknown
    /// name loads an empty scene.
    /// </summary>
    public static class SceneManager
    {
        internal static readonly List<SceneState> scenes = new List<SceneState>();
        internal static readonly List<AsyncOperation> pending = new List<AsyncOperation>();
        internal static SceneState dontDestroyOnLoad;
        internal static SceneState activeScene;
        internal static SceneState building;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static event Action<Scene> sceneUnloaded;

        /// <summary>
        /// Builds and shows the scene at once; Single unloads every other scene first.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneState scene in scenes.ToList())
                {
                    Unload(scene);
                }
            }
            SceneState state = new SceneState(sceneName);
            scenes.Add(state);
            if (activeScene == null || mode == LoadSceneMode.Single)
            {
                activeScene = state;
            }
            building = state;
            try
            {
                Action build;
                if (Engine.sceneBuilders.TryGetValue(sceneName, out build))
                {
                    build();
                }
            }
            finally
            {
                building = null;
            }
            state.loaded = true;
            foreach (GameObject root in new Scene(state).GetRootGameObjects())
            {
                Engine.Awaken(root);
            }
            if (sceneLoaded != null)
            {
                sceneLoaded(new Scene(state), mode);
            }
        }

        /// <summary>
        /// Loads on a later frame; with allowSceneActivation false it waits until that is set.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation operation = new AsyncOperation();
            operation.sceneName = sceneName;
            pending.Add(operation);
            return operation;
        }

        /// <summary>
        /// Unloads at once; the operation is already done.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            SceneState state = scenes.FirstOrDefault(s => s.name == sceneName);
            if (state != null)
            {
                Unload(state);
            }
            AsyncOperation operation = new AsyncOperation();
            operation.done = true;
            return operation;
        }

        internal static void Reset()
        {
            scenes.Clear();
            pending.Clear();
            activeScene = null;
            dontDestroyOnLoad = new SceneState("DontDestroyOnLoad");
            dontDestroyOnLoad.loaded = true;
            sceneLoaded = null;
            sceneUnloaded = null;
        }

        internal static void ActivatePending()
        {
            foreach (AsyncOperation operation in pending.ToList())
            {
                if (operation.allowSceneActivation)
                {
                    pending.Remove(operation);
                    LoadScene(operation.sceneName, LoadSceneMode.Additive);
                    operation.done = true;
                }
            }
        }

        private static void Unload(SceneState state)
        {
            foreach (GameObject root in new Scene(state).GetRootGameObjects())
            {
                Engine.DestroyNow(root);
            }
            state.loaded = false;
            scenes.Remove(state);
            if (activeScene == state)
            {
                activeScene = scenes.FirstOrDefault();
            }
            if (sceneUnloaded != null)
            {
                sceneUnloaded(new Scene(state));
            }
        }
    }
}
