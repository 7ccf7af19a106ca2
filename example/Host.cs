using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TelteTia;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zenject;
using Object = UnityEngine.Object;

namespace Example
{
    /// <summary>
    /// Does the engine's part for the game: registers the scenes and prefabs, starts the
    /// application, loads scenes, runs frames at a fixed 1/60 s and feeds the mouse from a script.
    /// </summary>
    public class Host
    {
        /// <summary>
        /// Each step advances 1/60 s. Because the run loops add to t in float, Run(1f) takes about
        /// 60 steps, and rounding can change the count by one.
        /// </summary>
        public const float FrameTime = 1f / 60f;
        public const int DefaultSeed = 1;

        /// <summary>
        /// Only the scene events change this list. A scene loaded twice appears twice, and each
        /// unload removes one entry.
        /// </summary>
        private readonly List<string> loadedScenes = new List<string>();

        /// <summary>
        /// Resets the engine, seeds its random numbers, copies the shipped data that the
        /// persistent data folder lacks and builds the application's object graph.
        /// </summary>
        public Host(int seed, bool trace)
        {
            Engine.Reset();
            UnityEngine.Random.InitState(seed);
            CopyShippedData();
            Scenes.RegisterAll();
            // LoadScene and UnloadScene do not touch the list themselves, so IsLoaded reports a
            // change only after SceneManager raises its event.
            SceneManager.sceneLoaded += (scene, mode) => OnSceneChange("scene loaded: ", scene.name, true);
            SceneManager.sceneUnloaded += scene => OnSceneChange("scene unloaded: ", scene.name, false);

            GameObject camera = new GameObject("Main Camera");
            camera.AddComponent<Camera>();
            camera.transform.position = new Vector3(0, 0, -10);
            Object.DontDestroyOnLoad(camera);

            GameObject application = new GameObject("Application");
            // The object stays inactive while its installers are assigned, so the composition root
            // has them by the time activation on the next line wakes it.
            application.SetActive(false);
            GlobalCompositionRoot root = application.AddComponent<GlobalCompositionRoot>();
            root.Installers = new MonoInstaller[] { application.AddComponent<ApplicationInstaller>() };
            application.SetActive(true);
            Engine.Tracing = trace;
        }

        public DiContainer Container
        {
            // Valid only after the constructor has activated the application object.
            get { return GlobalCompositionRoot.Instance.Container; }
        }

        public bool IsLoaded(string sceneName)
        {
            return loadedScenes.Contains(sceneName);
        }

        public void LoadScene(string sceneName)
        {
            SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
        }

        public void UnloadScene(string sceneName)
        {
            SceneManager.UnloadSceneAsync(sceneName);
        }

        /// <summary>
        /// Runs frames for that many seconds of game time.
        /// </summary>
        public void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += FrameTime)
            {
                Engine.Step(FrameTime);
            }
        }

        /// <summary>
        /// Runs frames until the condition holds or the time is up; true when it holds.
        /// </summary>
        public bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            for (float t = 0; t < maxSeconds; t += FrameTime)
            {
                // The condition is checked before every step. With maxSeconds 0, no frame runs and
                // the result is just condition().
                if (condition())
                {
                    return true;
                }
                Engine.Step(FrameTime);
            }
            // This final check covers the state after the last step of the loop.
            return condition();
        }

        public void RunScript(IEnumerable<string> lines)
        {
            foreach (string line in lines)
            {
                Execute(line);
            }
        }

        /// <summary>
        /// One script command: down, move, up, click or wait; each takes at least one frame.
        /// </summary>
        public void Execute(string line)
        {
            // The line splits into at most two parts. For example, "move 1.5 -2" gives the command
            // "move" and the argument "1.5 -2", while a blank line gives "" and returns without
            // stepping.
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
            switch (words[0])
            {
                case "":
                    return;
                case "down":
                    // The press target is found by FindClickable, which needs an enabled collider.
                    // It can therefore pick a different object of the same name than "move" or
                    // "click" would.
                    MoveMouseTo(FindClickable(argument).transform.position);
                    Engine.PressMouse();
                    break;
                case "move":
                    string[] xy = argument.Split(' ');
                    float x;
                    // The argument is read as coordinates only if it has exactly two parts and the
                    // first one parses. Otherwise the whole argument is taken as an object name.
                    if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
                    {
                        MoveMouseTo(new Vector3(x, float.Parse(xy[1], CultureInfo.InvariantCulture), 0));
                    }
                    else
                    {
                        MoveMouseTo(GameObject.Find(argument).transform.position);
                    }
                    break;
                case "up":
                    Engine.ReleaseMouse();
                    break;
                case "click":
                    Click(argument);
                    break;
                case "wait":
                    // "wait" returns here, so the frames it takes are only those that Run steps.
                    Run(float.Parse(argument, CultureInfo.InvariantCulture));
                    return;
                default:
                    throw new ArgumentException("unknown script command: " + line);
            }
            Engine.Step(FrameTime);
        }

        private static void MoveMouseTo(Vector3 world)
        {
            // Converts the world position to screen pixels through Camera.main before handing it
            // to the engine.
            Engine.MoveMouse(Camera.main.WorldToScreenPoint(world));
        }

        /// <summary>
        /// The first active object of that name whose collider is enabled.
        /// </summary>
        private static GameObject FindClickable(string name)
        {
            // FindObjectsOfType returns only active objects, so inactive objects of that name are
            // never pressed.
            Collider2D collider = Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => c.enabled && c.gameObject.name == name);
            if (collider == null)
            {
                throw new ArgumentException("nothing to press named " + name);
            }
            return collider.gameObject;
        }

        private static void Click(string name)
        {
            GameObject target = GameObject.Find(name);
            if (target == null)
            {
                throw new ArgumentException("nothing to click named " + name);
            }
            // A Toggle is flipped instead of clicked, and setting isOn raises its onValueChanged
            // listeners. Any other target must carry a Button.
            Toggle toggle = target.GetComponent<Toggle>();
            if (toggle != null)
            {
                toggle.isOn = !toggle.isOn;
                return;
            }
            target.GetComponent<Button>().onClick.Invoke();
        }

        private void OnSceneChange(string prefix, string sceneName, bool loaded)
        {
            if (loaded)
            {
                loadedScenes.Add(sceneName);
            }
            else
            {
                loadedScenes.Remove(sceneName);
            }
            Console.WriteLine(prefix + sceneName);
        }

        /// <summary>
        /// The game's first download: each shipped data file the persistent data folder lacks.
        /// </summary>
        private static void CopyShippedData()
        {
            // Files in the shipped data folder are copied under the same relative paths into the
            // persistent data folder.
            string shipped = Path.Combine(AppContext.BaseDirectory, "data");
            foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(Application.persistentDataPath, Path.GetRelativePath(shipped, file));
                // Existing files are never overwritten, so data already in the persistent folder
                // survives every new Host.
                if (!File.Exists(target))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target);
                }
            }
        }
    }
}
