// Stand-in for Zenject's installers and composition roots: the application's container, a child
// container per scene, and the injection of a scene's scripts before any of their Awake runs.
using System.Linq;
using UnityEngine;

namespace Zenject
{
    /// <summary>
    /// Adds bindings to the container it is given.
    /// </summary>
    public abstract class MonoInstaller : MonoBehaviour
    {
        private DiContainer container;

        public DiContainer Container
        {
            get { return container; }
            set { container = value; }
        }

        public abstract void InstallBindings();
    }

    /// <summary>
    /// The application's container: runs its installers on Awake, survives scene loads and ticks
    /// the TickableManager every frame.
    /// </summary>
    [DefaultExecutionOrder(-10000)]
    public class GlobalCompositionRoot : MonoBehaviour
    {
        private static GlobalCompositionRoot instance;
        private DiContainer container;
        private TickableManager tickableManager;

        public MonoInstaller[] Installers = new MonoInstaller[0];

        public static GlobalCompositionRoot Instance
        {
            get { return instance; }
        }

        public DiContainer Container
        {
            get { return container; }
        }

        public void Awake()
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            container = new DiContainer(null, transform);
            tickableManager = new TickableManager();
            container.Bind<TickableManager>().ToInstance(tickableManager);
            container.Bind<DiContainer>().ToInstance(container);
            foreach (MonoInstaller installer in Installers)
            {
                installer.Container = container;
                installer.InstallBindings();
            }
        }

        public void Update()
        {
            tickableManager.Update();
        }
    }

    /// <summary>
    /// A scene's container, a child of the application's: runs the scene's installers, then
    /// injects every script of the scene, before any other Awake of the scene.
    /// </summary>
    [DefaultExecutionOrder(-9999)]
    public class SceneCompositionRoot : MonoBehaviour
    {
        private DiContainer container;

        public MonoInstaller[] Installers = new MonoInstaller[0];

        public DiContainer Container
        {
            get { return container; }
        }

        public void Awake()
        {
            DiContainer parent = GlobalCompositionRoot.Instance == null ? null : GlobalCompositionRoot.Instance.Container;
            container = new DiContainer(parent, transform);
            container.Bind<DiContainer>().ToInstance(container);
            foreach (MonoInstaller installer in Installers)
            {
                installer.Container = container;
                installer.InstallBindings();
            }
            foreach (GameObject root in gameObject.scene.GetRootGameObjects())
            {
                foreach (MonoBehaviour script in root.GetComponentsInChildren<MonoBehaviour>(true).Where(s => !(s is MonoInstaller) && s != this))
                {
                    container.Inject(script);
                }
            }
        }
    }
}
