/*
 * Registers the lift-plan bindings with Zenject: the ContainerPositions on this object as the
 * instance, and one shared instance each of both factories and Planning.
 */
using Zenject;

namespace TelteTia.LiftPlan
{
    public class LiftPlanInstaller: MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<ContainerPositions>().ToInstance(GetComponent<ContainerPositions>());
            Container.Bind<ContainerFactory>().ToSingle();
            Container.Bind<ForkLifterFactory>().ToSingle();
            Container.Bind<Planning>().ToSingle();
        }
    }
}
