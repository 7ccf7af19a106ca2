/*
 * Tests the settings screen. Clicking the music toggle writes Music as "False" into
 * data/configurations.dat under the persistent data folder. A second host on the same folder loads
 * that value back, with sound effects still on, and BackButton leads to MainMenu once the
 * transition has run. The second test registers a Settings scene built without its music toggle
 * and expects the controller's error to appear on the console.
 */
using System;
using System.IO;
using Example;
using Torrotec.Game.Settings;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class SettingsTests
    {
        [Fact]
        public void MusicToggleIsSavedAndBackPresentsMainMenu()
        {
            Host host = TestHost.Start();
            host.LoadScene("Settings");
            host.Execute("click MusicToggle");

            string saved = File.ReadAllText(Path.Combine(Application.persistentDataPath, "data", "configurations.dat"));
            Assert.Contains("\"Music\":\"False\"", saved);

            // The new Host keeps the Application.persistentDataPath that TestHost.Start set, so it
            // reads the file saved above.
            host = new Host(Host.DefaultSeed, false);
            host.LoadScene("Settings");
            Assert.False(GameObject.Find("MusicToggle").GetComponent<IOSToggle>().isOn);
            Assert.True(GameObject.Find("SoundEffectsToggle").GetComponent<IOSToggle>().isOn);

            host.Execute("click BackButton");
            // Running 0.6 s lets the scene change complete before the loaded scenes are checked.
            host.Run(0.6f);
            Assert.True(host.IsLoaded("MainMenu"));
            Assert.False(host.IsLoaded("Settings"));
        }

        [Fact]
        public void UnsetMusicToggleThrowsTheControllersError()
        {
            TestHost.Start();
            Engine.RegisterScene("Settings", () => Scenes.Settings(false));
            // Console output is redirected to capture the logged exception. The finally block
            // restores it even if LoadScene throws.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                SceneManager.LoadScene("Settings", LoadSceneMode.Additive);
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("NullReferenceException: Music Toggle is not set in the inspector.", output.ToString());
        }
    }
}
