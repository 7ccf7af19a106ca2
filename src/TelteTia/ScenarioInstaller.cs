/*
 * A Zenject installer for the scenario whose InstallBindings adds no bindings.
 */
using Zenject;

namespace TelteTia
{
    public class ScenarioInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
        }
    }
}
