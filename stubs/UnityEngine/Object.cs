// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, ScriptableObject and the serialization attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }

    /// <summary>
    /// Orders a script's Awake, Start and Update against other scripts; lower runs first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DefaultExecutionOrder : Attribute
    {
        private int executionOrder;

        public DefaultExecutionOrder(int order)
        {
            this.executionOrder = order;
        }

        public int order
        {
            get { return executionOrder; }
        }
    }

    /// <summary>
    /// Base of everything the engine owns; a destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        private string objectName = string.Empty;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = object.ReferenceEquals(a, null) || a.destroyed;
            bool bNull = object.ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return object.ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Compares references only, so a destroyed object's Equals(null) is false here; Unity's
        /// Equals treats a destroyed object as equal to null, as == does.
        /// </summary>
        public override bool Equals(object other)
        {
            return object.ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Cloner.Clone(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Cloner.Clone(original, null, null, parent);
        }

        /// <summary>
        /// Destroys at the end of the frame, as the engine does.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.ScheduleDestroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.DestroyNow(obj);
        }

        /// <summary>
        /// Moves the whole root hierarchy of the target, even when the target is a child; Unity
        /// keeps only root objects this way and warns for others.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null)
            {
                go = ((Component)target).gameObject;
            }
            go.transform.root.gameObject.sceneState = SceneManager.dontDestroyOnLoad;
        }

        /// <summary>
        /// Only GameObjects and their components are searched, so ScriptableObjects are never found
        /// here, unlike Unity, which also returns loaded instances of T.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (typeof(T) == typeof(GameObject))
                {
                    found.Add((T)(Object)go);
                    continue;
                }
                foreach (Component c in go.components)
                {
                    if (c is T)
                    {
                        found.Add((T)(Object)c);
                    }
                }
            }
            return found.ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }
    }

    /// <summary>
    /// An entity in a scene: a name, a tag, a transform, components and an active flag.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal SceneState sceneState;
        private bool isActive = true;
        private Transform transformComponent;

        /// <summary>
        /// Any string is stored here; Unity throws when a tag that is not defined is set.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            sceneState = Engine.SceneForNewObjects();
            Engine.Register(this);
            transformComponent = new Transform();
            transformComponent.gameObject = this;
            components.Add(transformComponent);
        }

        public Transform transform
        {
            get { return transformComponent; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Scene scene
        {
            get { return new Scene(transform.root.gameObject.sceneState); }
        }

        public bool activeSelf
        {
            get { return isActive; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return activeSelf && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        /// <summary>
        /// True when the object is active and its scene is loaded, so it gets the engine's messages.
        /// </summary>
        internal bool isLive
        {
            get
            {
                SceneState state = transform.root.gameObject.sceneState;
                return !destroyed && state != null && state.loaded && activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (isActive == value)
            {
                return;
            }
            bool wasLive = isLive;
            isActive = value;
            if (wasLive || isLive)
            {
                Engine.Trace(this, value ? "activated" : "deactivated", true);
            }
            if (isLive)
            {
                Engine.Awaken(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (isLive)
            {
                Engine.Awaken(this);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.Where(c => c is T).Cast<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>(false).FirstOrDefault();
        }

        /// <summary>
        /// Depth first, this object first; inactive objects only when asked.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            CollectInChildren(this, includeInactive, found);
            return found.ToArray();
        }

        private static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.children)
            {
                CollectInChildren(child.gameObject, includeInactive, found);
            }
        }

        /// <summary>
        /// The first active object of that name in the loaded scenes.
        /// </summary>
        public static GameObject Find(string name)
        {
            // A name with '/' is compared whole here; Unity reads it as a path through the
            // hierarchy.
            return Engine.LiveObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }
    }

    /// <summary>
    /// A part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
            internal set { owner = value; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }
    }

    /// <summary>
    /// A component that can be switched on and off.
    /// </summary>
    public class Behaviour : Component
    {
        [SerializeField]
        private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            // Only stores the flag; Unity also calls OnEnable or OnDisable on the script when the
            // flag changes while the object is active.
            set { m_Enabled = value; }
        }
    }

    /// <summary>
    /// Base of scripts. The engine calls their messages (Awake, Start, FixedUpdate, Update,
    /// OnMouseDown, OnMouseUp, OnTriggerEnter2D, OnTriggerExit2D, OnDestroy) by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Calls the named method of this script after time seconds.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time);
        }
    }

    /// <summary>
    /// A data object that lives outside scenes.
    /// </summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)Activator.CreateInstance(typeof(T), true);
        }

        /// <summary>
        /// Creates an instance of the ScriptableObject type with that class name; null when none.
        /// </summary>
        public static ScriptableObject CreateInstance(string className)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => t.Name == className && typeof(ScriptableObject).IsAssignableFrom(t) && !t.IsAbstract);
            return type == null ? null : (ScriptableObject)Activator.CreateInstance(type, true);
        }
    }
}
