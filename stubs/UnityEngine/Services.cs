// Stand-in for the Unity engine's static services: Time, Input, Camera, Screen, Debug,
// Application, Security, Gizmos and Resources.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float fixedDeltaTime = 0.02f;
    }

    /// <summary>
    /// The mouse as the host moves and presses it (Engine.MoveMouse, PressMouse, ReleaseMouse).
    /// </summary>
    public static class Input
    {
        internal static bool buttonDownThisFrame;

        public static Vector3 mousePosition;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && buttonDownThisFrame;
        }

    }

    /// <summary>
    /// The screen size in pixels.
    /// </summary>
    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    /// <summary>
    /// An orthographic camera looking down +z; maps screen pixels to world units and back.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 7.5f;

        /// <summary>
        /// The first active camera in the loaded scenes.
        /// </summary>
        public static Camera main
        {
            get { return FindObjectOfType<Camera>(); }
        }

        private float UnitsPerPixel
        {
            get { return 2f * orthographicSize / Screen.height; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(
                eye.x + (position.x - Screen.width / 2f) * UnitsPerPixel,
                eye.y + (position.y - Screen.height / 2f) * UnitsPerPixel,
                eye.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(
                (position.x - eye.x) / UnitsPerPixel + Screen.width / 2f,
                (position.y - eye.y) / UnitsPerPixel + Screen.height / 2f,
                position.z - eye.z);
        }
    }

    /// <summary>
    /// Writes the engine's log to the console.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
        }
    }

    /// <summary>
    /// Application settings: the persistent data folder is the UNITY_PERSISTENT_DATA_PATH
    /// environment variable, else a fresh folder under the temp dir.
    /// </summary>
    public static class Application
    {
        private static string dataPath;

        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    dataPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                    if (string.IsNullOrEmpty(dataPath))
                    {
                        dataPath = Path.Combine(Path.GetTempPath(), "game-data-" + Guid.NewGuid().ToString("N"));
                    }
                    Directory.CreateDirectory(dataPath);
                }
                return dataPath;
            }
            set { dataPath = value; }
        }

        /// <summary>
        /// The UNITY_CLOUD_PROJECT_ID environment variable, else empty.
        /// </summary>
        public static string cloudProjectId
        {
            get { return Environment.GetEnvironmentVariable("UNITY_CLOUD_PROJECT_ID") ?? string.Empty; }
        }
    }

    /// <summary>
    /// Web-player socket policy; there is no web player here, so nothing is fetched.
    /// </summary>
    public static class Security
    {
        public static bool PrefetchSocketPolicy(string ip, int atPort, int timeout)
        {
            return false;
        }
    }

    /// <summary>
    /// Editor drawing; nothing is drawn here.
    /// </summary>
    public static class Gizmos
    {
        public static void DrawSphere(Vector3 center, float radius)
        {
        }

        public static void DrawCube(Vector3 center, Vector3 size)
        {
        }
    }

    /// <summary>
    /// Loads the resources the host registered (Engine.RegisterResource) by name; null when none.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            Object resource;
            if (!Engine.resources.TryGetValue(path, out resource))
            {
                Func<Object> build;
                if (!Engine.resourceBuilders.TryGetValue(path, out build))
                {
                    return null;
                }
                resource = Engine.BuildAsset(build);
                Engine.resources[path] = resource;
            }
            return resource as T;
        }
    }
}
