/*
 * Plays the suspended-load round with seed 6, in which the load lands when the level's time is
 * out. Dragging the walker Rene out of the zone after 7 s clears the round, and an empty script
 * ends on game over. A third test raises the stored difficulty to Hard and expects three walker
 * controllers after one frame.
 */
using System.Linq;
using Example;
using TelteTia;
using Torrotec.Framework;
using Torrotec.Framework.DAL;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The suspended-load round through the example's scene (seed 6 makes it round 1); the load
    /// lands when the level's time is out.
    /// </summary>
    public class SuspendedCraneTests
    {
        private const int SuspendedCraneSeed = 6;

        [Fact]
        public void TheWalkerDraggedOutOfTheZoneBeforeTheLoadLandsClearsTheRound()
        {
            Host host = TestHost.Start(SuspendedCraneSeed);
            Program.StartMission(host);

            // Waits 7 s, presses Rene, moves the pointer to (12, -4) and releases, all before the
            // load lands at time-out.
            string screen = Program.PlayRound(host, "SuspendedCrane", new[] { "wait 7", "down Rene", "move 12 -4", "up" });

            Assert.Equal("ScenarioCleared", screen);
        }

        [Fact]
        public void AWalkerLeftUnderTheLoadEndsOnGameOver()
        {
            Host host = TestHost.Start(SuspendedCraneSeed);
            Program.StartMission(host);

            Assert.Equal("GameOver", Program.PlayRound(host, "SuspendedCrane", new string[0]));
        }

        [Fact]
        public void TheManagerKeepsAsManyWalkersAsTheDifficulty()
        {
            Host host = TestHost.Start(SuspendedCraneSeed);
            Program.StartMission(host);
            // The difficulty is set before the scene loads, so the manager reads Hard when it
            // starts. One frame then lets it spawn its walkers.
            host.Container.Resolve<MissionSessionRepository<CustomMissionSessionData>>().All().Single().Difficulty = (int)Difficulty.Hard;
            host.LoadScene("SuspendedCrane");
            host.Run(Host.FrameTime);

            Assert.Equal(3, Object.FindObjectsOfType<DumbReneController>().Length);
        }
    }
}
