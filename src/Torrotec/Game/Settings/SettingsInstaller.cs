using UnityEngine;
using Zenject;

namespace Torrotec.Game.Settings
{
    /// <summary>
    /// Settings installer
    /// </summary>
    public class SettingsInstaller : MonoInstaller
    {
        /// <summary>
        /// Install bindings
        /// </summary>
        public override void InstallBindings()
        {

        }
    }
}
