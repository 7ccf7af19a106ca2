// Stand-in for the Zenject dependency-injection library: attributes, bindings, the container with
// constructor, field and [PostInject] injection, and ticking.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Zenject
{
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property)]
    public class InjectAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class PostInjectAttribute : Attribute
    {
    }

    public interface ITickable
    {
        void Tick();
    }

    /// <summary>
    /// Ticks every added ITickable once a frame.
    /// </summary>
    public class TickableManager
    {
        private readonly List<ITickable> tickables = new List<ITickable>();

        public void Add(ITickable tickable)
        {
            tickables.Add(tickable);
        }

        public void Update()
        {
            foreach (ITickable tickable in tickables.ToList())
            {
                tickable.Tick();
            }
        }
    }

    public class ZenjectResolveException : Exception
    {
        public ZenjectResolveException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Holds bindings from a contract type to a way of getting an instance; unknown contracts are
    /// asked of the parent container.
    /// </summary>
    public class DiContainer
    {
        private readonly DiContainer parent;
        private readonly Transform root;
        private readonly Dictionary<Type, Func<object>> bindings = new Dictionary<Type, Func<object>>();
        private readonly Dictionary<Type, object> singletons = new Dictionary<Type, object>();

        /// <summary>
        /// Objects this container instantiates go under root.
        /// </summary>
        public DiContainer(DiContainer parent, Transform root)
        {
            this.parent = parent;
            this.root = root;
        }

        public BindingBuilder<TContract> Bind<TContract>()
        {
            return new BindingBuilder<TContract>(this);
        }

        internal void AddBinding(Type contract, Func<object> provider)
        {
            bindings[contract] = provider;
        }

        /// <summary>
        /// One instance per concrete type in this container, shared by every contract bound to it.
        /// </summary>
        internal object Single(Type concrete)
        {
            object instance;
            if (!singletons.TryGetValue(concrete, out instance))
            {
                instance = Instantiate(concrete);
                singletons[concrete] = instance;
            }
            return instance;
        }

        public TContract Resolve<TContract>()
        {
            return (TContract)Resolve(typeof(TContract));
        }

        public object Resolve(Type contract)
        {
            Func<object> provider;
            for (DiContainer container = this; container != null; container = container.parent)
            {
                if (container.bindings.TryGetValue(contract, out provider))
                {
                    return provider();
                }
            }
            throw new ZenjectResolveException("Unable to resolve type '" + contract.FullName + "'.");
        }

        /// <summary>
        /// Builds an object through its [Inject] constructor (else its widest public one), then
        /// injects it.
        /// </summary>
        public object Instantiate(Type concrete)
        {
            ConstructorInfo[] constructors = concrete.GetConstructors();
            ConstructorInfo constructor = constructors.FirstOrDefault(c => c.IsDefined(typeof(InjectAttribute), false))
                ?? constructors.OrderByDescending(c => c.GetParameters().Length).First();
            object[] arguments = constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray();
            object instance = constructor.Invoke(arguments);
            Inject(instance);
            return instance;
        }

        /// <summary>
        /// Fills [Inject] fields, then calls every [PostInject] method, base classes first.
        /// </summary>
        public void Inject(object target)
        {
            List<Type> types = new List<Type>();
            for (Type type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                types.Insert(0, type);
            }
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            foreach (Type type in types)
            {
                foreach (FieldInfo field in type.GetFields(flags).Where(f => f.IsDefined(typeof(InjectAttribute), false)))
                {
                    field.SetValue(target, Resolve(field.FieldType));
                }
            }
            foreach (Type type in types)
            {
                foreach (MethodInfo method in type.GetMethods(flags).Where(m => m.IsDefined(typeof(PostInjectAttribute), false)))
                {
                    object[] arguments = method.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray();
                    try
                    {
                        method.Invoke(target, arguments);
                    }
                    catch (TargetInvocationException e)
                    {
                        throw e.InnerException;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the component to a new GameObject under this container's root and injects it.
        /// </summary>
        public T InstantiateComponentOnNewGameObject<T>(string name) where T : Component
        {
            GameObject gameObject = new GameObject(name);
            gameObject.transform.parent = root;
            T component = gameObject.AddComponent<T>();
            Inject(component);
            return component;
        }

        /// <summary>
        /// Clones the prefab under this container's root and injects its scripts before their
        /// Awake runs.
        /// </summary>
        public GameObject InstantiatePrefab(GameObject prefab)
        {
            bool wasActive = prefab.activeSelf;
            prefab.SetActive(false);
            GameObject clone = Object.Instantiate(prefab, root);
            prefab.SetActive(wasActive);
            foreach (MonoBehaviour script in clone.GetComponentsInChildren<MonoBehaviour>(true))
            {
                Inject(script);
            }
            clone.SetActive(wasActive);
            return clone;
        }
    }

    /// <summary>
    /// Says how a bound contract gets its instance.
    /// </summary>
    public class BindingBuilder<TContract>
    {
        private readonly DiContainer container;

        internal BindingBuilder(DiContainer container)
        {
            this.container = container;
        }

        public void ToSingle()
        {
            ToSingle<TContract>();
        }

        public void ToSingle<TConcrete>() where TConcrete : TContract
        {
            container.AddBinding(typeof(TContract), () => container.Single(typeof(TConcrete)));
        }

        public void ToSingleInstance(TContract instance)
        {
            ToInstance(instance);
        }

        public void ToInstance(TContract instance)
        {
            container.AddBinding(typeof(TContract), () => instance);
        }

        public void ToTransient()
        {
            ToTransient<TContract>();
        }

        public void ToTransient<TConcrete>() where TConcrete : TContract
        {
            container.AddBinding(typeof(TContract), () => container.Instantiate(typeof(TConcrete)));
        }

        /// <summary>
        /// Each resolve clones the prefab of that resource name and gives its TConcrete component.
        /// </summary>
        public void ToTransientPrefabResource<TConcrete>(string resourcePath) where TConcrete : Component, TContract
        {
            container.AddBinding(typeof(TContract), () => container.InstantiatePrefab(Resources.Load<GameObject>(resourcePath)).GetComponentInChildren<TConcrete>());
        }
    }
}
