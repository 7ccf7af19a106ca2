using System;
using System.Collections.Generic;
using System.IO;
using TelteTia;
using Torrotec.Framework.Business;
using Torrotec.Framework.DAL;

namespace Example
{
    /// <summary>
    /// Starts the game on the engine stand-in: one scene with a script, or a mission of rounds.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            List<string> words = new List<string>(args);
            int seed = Host.DefaultSeed;
            int seedAt = words.IndexOf("--seed");
            if (seedAt >= 0)
            {
                seed = int.Parse(words[seedAt + 1]);
                words.RemoveRange(seedAt, 2);
            }
            bool trace = words.Remove("--trace");
            if (words.Count < 1 || (words[0] == "mission" && words.Count < 2))
            {
                Console.WriteLine("usage: <SceneName> [script] | mission <folder> [rounds]  [--seed N] [--trace]");
                return 2;
            }

            Host host = new Host(seed, trace);
            if (words[0] == "mission")
            {
                PlayMission(host, words[1], words.Count > 2 ? int.Parse(words[2]) : 0);
            }
            else
            {
                host.LoadScene(words[0]);
                if (words.Count > 1)
                {
                    host.RunScript(File.ReadAllLines(words[1]));
                }
            }
            return 0;
        }

        /// <summary>
        /// Plays the levels in the mission's order, as the menu screens would, each with
        /// folder/Scene.txt.
        /// </summary>
        public static void PlayMission(Host host, string folder, int rounds)
        {
            MissionSessionService mission = StartMission(host);
            if (rounds <= 0)
            {
                rounds = host.Container.Resolve<GroupService>().GetGroup("Endless").Levels.Count;
            }

            for (int round = 1; round <= rounds; round++)
            {
                string scene = mission.GetNextLevel().Scene.Name;
                string script = Path.Combine(folder, scene + ".txt");
                string screen = PlayRound(host, scene, File.Exists(script) ? File.ReadAllLines(script) : new string[0]);
                Console.WriteLine("round " + round + ": " + scene + " -> " + screen + "; score " + mission.Score
                    + "; completed " + mission.CompletedScenarios + "; difficulty " + (int)mission.Difficulty);
            }
        }

        /// <summary>
        /// Signs the shipped local user in and starts the player and mission sessions.
        /// </summary>
        public static MissionSessionService StartMission(Host host)
        {
            host.Container.Resolve<AuthenticationService>().SignIn("local", "0000", (result, player) =>
            {
                if (result != PlayerAuthenticationResult.Success)
                {
                    throw new InvalidOperationException("sign-in refused: " + result);
                }
            });
            host.Container.Resolve<IPlayerSessionService>().StartSession();
            MissionSessionService mission = host.Container.Resolve<MissionSessionService>();
            mission.StartSession();
            return mission;
        }

        /// <summary>
        /// Loads the level with the HUD, plays its script (empty: it only waits) and runs until the
        /// round's screen is shown; returns that screen's name.
        /// </summary>
        public static string PlayRound(Host host, string scene, IEnumerable<string> script)
        {
            foreach (string screen in new[] { "ScenarioCleared", "GameOver" })
            {
                if (host.IsLoaded(screen))
                {
                    host.UnloadScene(screen);
                }
            }
            host.LoadScene(scene);
            if (!host.IsLoaded("HUD"))
            {
                host.LoadScene("HUD");
            }
            host.RunScript(script);
            host.RunUntil(() => host.IsLoaded("ScenarioCleared") || host.IsLoaded("GameOver"), 120f);
            host.Run(1f);
            return host.IsLoaded("ScenarioCleared") ? "ScenarioCleared" : host.IsLoaded("GameOver") ? "GameOver" : "no screen";
        }
    }
}
