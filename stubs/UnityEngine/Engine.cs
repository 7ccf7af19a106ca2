// Stand-in for the Unity engine's own part: the frame loop (Awake, Start, FixedUpdate, Update,
// Invoke timers), mouse and 2D trigger messages, destruction, and the host's registries of scenes
// and resources. The host (example program, tests) drives it through this class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The engine loop and its host-facing controls.
    /// </summary>
    public static class Engine
    {
        internal static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Func<Object>> resourceBuilders = new Dictionary<string, Func<Object>>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly List<Invocation> invocations = new List<Invocation>();
        private static readonly HashSet<Tuple<Collider2D, Collider2D>> overlaps = new HashSet<Tuple<Collider2D, Collider2D>>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static int buildingAsset;
        private static float fixedTimeAccumulator;
        private static bool pressPending;
        private static bool releasePending;
        private static GameObject mouseDownTarget;

        /// <summary>
        /// When set, Trace prints what a player would see change.
        /// </summary>
        public static bool Tracing;

        static Engine()
        {
            Reset();
        }

        /// <summary>
        /// Forgets every scene, object, registry entry, timer and input state.
        /// </summary>
        public static void Reset()
        {
            sceneBuilders.Clear();
            resourceBuilders.Clear();
            resources.Clear();
            objects.Clear();
            toDestroy.Clear();
            invocations.Clear();
            overlaps.Clear();
            SceneManager.Reset();
            Time.time = 0;
            Time.deltaTime = 0;
            fixedTimeAccumulator = 0;
            Input.mousePosition = Vector3.zero;
            Input.buttonDownThisFrame = false;
            pressPending = false;
            releasePending = false;
            mouseDownTarget = null;
            Tracing = false;
        }

        /// <summary>
        /// Registers a scene: build creates its objects when the scene loads.
        /// </summary>
        public static void RegisterScene(string name, Action build)
        {
            sceneBuilders[name] = build;
        }

        /// <summary>
        /// Registers a resource (a prefab): build runs once, on the first Resources.Load, and its
        /// objects are assets, outside every scene.
        /// </summary>
        public static void RegisterResource(string name, Func<Object> build)
        {
            resourceBuilders[name] = build;
        }

        /// <summary>
        /// Builds objects that live outside scenes, as prefabs do.
        /// </summary>
        public static T BuildAsset<T>(Func<T> build)
        {
            buildingAsset++;
            try
            {
                return build();
            }
            finally
            {
                buildingAsset--;
            }
        }

        public static void MoveMouse(Vector3 screenPosition)
        {
            Input.mousePosition = screenPosition;
        }

        /// <summary>
        /// The button goes down on the next frame.
        /// </summary>
        public static void PressMouse()
        {
            pressPending = true;
        }

        /// <summary>
        /// The button goes up on the next frame.
        /// </summary>
        public static void ReleaseMouse()
        {
            releasePending = true;
        }

        /// <summary>
        /// Prints "name: what" when tracing, for objects in loaded scenes.
        /// </summary>
        public static void Trace(GameObject gameObject, string what)
        {
            Trace(gameObject, what, gameObject != null && gameObject.isLive);
        }

        internal static void Trace(GameObject gameObject, string what, bool visible)
        {
            if (Tracing && visible)
            {
                Console.WriteLine(gameObject.name + ": " + what);
            }
        }

        /// <summary>
        /// Runs one frame of deltaTime seconds.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            SceneManager.ActivatePending();

            foreach (MonoBehaviour script in Scripts())
            {
                EnsureStarted(script);
            }

            fixedTimeAccumulator += deltaTime;
            // In Unity, Time.maximumDeltaTime caps the fixed steps run per frame, and
            // Time.deltaTime equals fixedDeltaTime inside FixedUpdate. This loop has no cap, and
            // deltaTime keeps the frame's value during FixedUpdate.
            while (fixedTimeAccumulator >= Time.fixedDeltaTime)
            {
                fixedTimeAccumulator -= Time.fixedDeltaTime;
                foreach (MonoBehaviour script in Scripts())
                {
                    if (EnsureStarted(script))
                    {
                        Send(script, "FixedUpdate");
                    }
                }
                UpdateTriggers();
            }

            HandleMouse();

            foreach (MonoBehaviour script in Scripts())
            {
                if (EnsureStarted(script))
                {
                    Send(script, "Update");
                }
            }

            // Unity also calls LateUpdate after Update, but this loop never sends it.
            foreach (Invocation invocation in invocations.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
            {
                invocations.Remove(invocation);
                if (invocation.script != null && invocation.script.gameObject.isLive)
                {
                    Send(invocation.script, invocation.methodName);
                }
            }

            foreach (Object obj in toDestroy.ToList())
            {
                DestroyNow(obj);
            }
            toDestroy.Clear();
        }

        internal static SceneState SceneForNewObjects()
        {
            if (buildingAsset > 0)
            {
                return null;
            }
            return SceneManager.building ?? SceneManager.activeScene ?? SceneManager.dontDestroyOnLoad;
        }

        internal static void Register(GameObject gameObject)
        {
            objects.Add(gameObject);
        }

        internal static IEnumerable<GameObject> AllObjects()
        {
            return objects;
        }

        internal static List<GameObject> LiveObjects()
        {
            return objects.Where(go => go.isLive).ToList();
        }

        /// <summary>
        /// Calls Awake on the scripts under this object that are active and not yet awake, lowest
        /// execution order first.
        /// </summary>
        internal static void Awaken(GameObject gameObject)
        {
            List<MonoBehaviour> scripts = gameObject.GetComponentsInChildren<MonoBehaviour>(false)
                .Where(s => !s.awoken)
                .OrderBy(s => ExecutionOrder(s))
                .ToList();
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.awoken && script.gameObject.isLive)
                {
                    script.awoken = true;
                    // Unity calls OnEnable right after Awake on each enabled script of an active
                    // object. This stub sends only Awake.
                    Send(script, "Awake");
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour script, string methodName, float delay)
        {
            invocations.Add(new Invocation(script, methodName, Time.time + delay));
        }

        internal static void ScheduleDestroy(Object obj)
        {
            if (obj != null && !toDestroy.Contains(obj))
            {
                toDestroy.Add(obj);
            }
        }

        /// <summary>
        /// Removes an object (with its children) or a component, calling OnDestroy on scripts that
        /// were awake.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (object.ReferenceEquals(obj, null) || obj.destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component component = obj as Component;
                if (component != null)
                {
                    SendDestroy(component);
                    component.gameObject.components.Remove(component);
                }
                obj.destroyed = true;
                return;
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                DestroyNow(child.gameObject);
            }
            // Unity sends OnDisable before OnDestroy to the enabled scripts of an active object.
            // This stub sends only OnDestroy.
            foreach (Component component in go.components)
            {
                SendDestroy(component);
                component.destroyed = true;
            }
            if (go.transform.parent != null)
            {
                go.transform.parent.children.Remove(go.transform);
            }
            go.destroyed = true;
            objects.Remove(go);
        }

        private static void SendDestroy(Component component)
        {
            MonoBehaviour script = component as MonoBehaviour;
            if (script != null && script.awoken)
            {
                Send(script, "OnDestroy");
            }
        }

        private static List<MonoBehaviour> Scripts()
        {
            return LiveObjects()
                .SelectMany(go => go.components.OfType<MonoBehaviour>())
                .OrderBy(s => ExecutionOrder(s))
                .ToList();
        }

        /// <summary>
        /// True when the script may run this frame; calls Start first if it has not run yet.
        /// </summary>
        private static bool EnsureStarted(MonoBehaviour script)
        {
            if (script.destroyed || !script.enabled || !script.gameObject.isLive || !script.awoken)
            {
                return false;
            }
            if (!script.started)
            {
                script.started = true;
                Send(script, "Start");
            }
            return !script.destroyed && script.enabled && script.gameObject.isLive;
        }

        private static int ExecutionOrder(MonoBehaviour script)
        {
            DefaultExecutionOrder attribute = (DefaultExecutionOrder)Attribute.GetCustomAttribute(script.GetType(), typeof(DefaultExecutionOrder));
            return attribute == null ? 0 : attribute.order;
        }

        /// <summary>
        /// Calls the script's method of that name, public or not; an exception it throws is logged
        /// and the frame goes on, as in the engine.
        /// </summary>
        internal static void Send(MonoBehaviour script, string methodName, params object[] arguments)
        {
            MethodInfo method = FindMethod(script.GetType(), methodName, arguments.Length);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(script, arguments);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        private static MethodInfo FindMethod(Type type, string methodName, int parameterCount)
        {
            string key = type.FullName + ":" + methodName + ":" + parameterCount;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == parameterCount);
                }
                methods[key] = method;
            }
            return method;
        }

        private static void SendToObject(GameObject gameObject, string methodName, params object[] arguments)
        {
            foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (script.awoken && !script.destroyed)
                {
                    Send(script, methodName, arguments);
                }
            }
        }

        /// <summary>
        /// Sends OnMouseDown to the top collider under the mouse, OnMouseUp to the object that got
        /// the down.
        /// </summary>
        private static void HandleMouse()
        {
            // Unity also sends OnMouseEnter, OnMouseOver, OnMouseExit, OnMouseDrag and
            // OnMouseUpAsButton. This stub sends only OnMouseDown and OnMouseUp.
            Input.buttonDownThisFrame = pressPending;
            if (pressPending)
            {
                pressPending = false;
                Vector3 point = Camera.main == null ? Input.mousePosition : Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Collider2D top = LiveColliders()
                    .Where(c => c.OverlapPoint(point))
                    .OrderBy(c => c.transform.position.z)
                    .ThenByDescending(c => objects.IndexOf(c.gameObject))
                    .FirstOrDefault();
                mouseDownTarget = top == null ? null : top.gameObject;
                if (mouseDownTarget != null)
                {
                    SendToObject(mouseDownTarget, "OnMouseDown");
                }
            }
            else if (releasePending)
            {
                releasePending = false;
                if (mouseDownTarget != null && !mouseDownTarget.destroyed)
                {
                    SendToObject(mouseDownTarget, "OnMouseUp");
                }
                mouseDownTarget = null;
            }
        }

        private static List<Collider2D> LiveColliders()
        {
            return LiveObjects().SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
        }

        /// <summary>
        /// Sends OnTriggerEnter2D / OnTriggerExit2D when two enabled boxes start or stop
        /// overlapping.
        /// </summary>
        private static void UpdateTriggers()
        {
            // Unity sends 2D trigger messages only when at least one of the two colliders is a
            // trigger and one of them has a Rigidbody2D, and it also sends OnTriggerStay2D. This
            // stub checks neither isTrigger nor rigidbodies. It considers only BoxCollider2D pairs
            // on different objects and sends only Enter and Exit.
            List<BoxCollider2D> boxes = LiveColliders().OfType<BoxCollider2D>().ToList();
            HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if (boxes[i].gameObject != boxes[j].gameObject && boxes[i].Overlaps(boxes[j]))
                    {
                        now.Add(Tuple.Create((Collider2D)boxes[i], (Collider2D)boxes[j]));
                    }
                }
            }
            foreach (Tuple<Collider2D, Collider2D> pair in overlaps.Where(p => !now.Contains(p)).ToList())
            {
                overlaps.Remove(pair);
                SendToObject(pair.Item1.gameObject, "OnTriggerExit2D", pair.Item2);
                SendToObject(pair.Item2.gameObject, "OnTriggerExit2D", pair.Item1);
            }
            foreach (Tuple<Collider2D, Collider2D> pair in now.Where(p => !overlaps.Contains(p)).ToList())
            {
                overlaps.Add(pair);
                SendToObject(pair.Item1.gameObject, "OnTriggerEnter2D", pair.Item2);
                SendToObject(pair.Item2.gameObject, "OnTriggerEnter2D", pair.Item1);
            }
        }

        private class Invocation
        {
            internal readonly MonoBehaviour script;
            internal readonly string methodName;
            internal readonly float time;

            internal Invocation(MonoBehaviour script, string methodName, float time)
            {
                this.script = script;
                this.methodName = methodName;
                this.time = time;
            }
        }
    }
}
