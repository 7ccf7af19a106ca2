using Torrotec.Game.Settings;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        private static void Settings()
        {
            Settings(true);
        }

        /// <summary>
        /// The settings screen; without musicToggleSet its music toggle is left unset in the inspector.
        /// </summary>
        public static void Settings(bool musicToggleSet)
        {
            GameObject screen = Obj("Settings", 0, 0);
            Context(screen.AddComponent<SettingsInstaller>());
            SettingsController controller = screen.AddComponent<SettingsController>();
            if (musicToggleSet)
            {
                Set(controller, "musicToggle", Child(screen, "MusicToggle", 0, 2).AddComponent<IOSToggle>());
            }
            Set(controller, "soundEffectsToggle", Child(screen, "SoundEffectsToggle", 0, 0).AddComponent<IOSToggle>());
            Set(controller, "backButton", Child(screen, "BackButton", 0, -4).AddComponent<Button>());
        }
    }
}
