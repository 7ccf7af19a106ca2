/*
 * Drives the lock-out round with scripted pointer input and checks its two endings: locking every
 * button clears the round, while a timeout shows or hides the screen and the buttons depending on
 * which side was locked. Each test starts its own host. The first two run the seeded mission, so
 * the round counts toward its score; the last plays the scene alone.
 */
using Example;
using Game.IsolateEnergy;
using Spine.Unity;
using TelteTia;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The lock-out round (seed 22 makes it round 1 of a mission; alone it times out after 5 s).
    /// </summary>
    public class IsolateEnergyTests
    {
        private const int IsolateEnergySeed = 22;

        /// <summary>
        /// Reads the SpriteRenderer's enabled flag, so shown here means the sprite's renderer is
        /// switched on.
        /// </summary>
        private static bool Shown(string name)
        {
            return GameObject.Find(name).GetComponent<SpriteRenderer>().enabled;
        }

        [Fact]
        public void EveryButtonLockedClearsTheRound()
        {
            Host host = TestHost.Start(IsolateEnergySeed);
            MissionSessionService mission = Program.StartMission(host);

            string screen = Program.PlayRound(host, "IsolateEnergy", new[]
            {
                "down Lock_1", "move Button_Left", "up",
                "down Lock_2", "move Button_Middle", "up",
                "down Lock_3", "move Button_Right", "up"
            });

            Assert.Equal("ScenarioCleared", screen);
            Assert.Equal(50, mission.Score);
        }

        [Fact]
        public void TimeOutWithCaseRightUnlockedElectrocutesTheWorkerAndLightsTheScreen()
        {
            Host host = TestHost.Start(IsolateEnergySeed);
            Program.StartMission(host);
            host.LoadScene("IsolateEnergy");
            host.LoadScene("HUD");
            // Nine seconds in, the screen is still dark. The extra 1.1 s below passes the
            // mission's limit, so that limit falls between 9 and 10.1 s.
            host.RunScript(new[] { "down Lock_1", "move Button_Left", "up", "wait 9" });
            Assert.False(Shown("ScreenOn"));

            host.Run(1.1f);

            Assert.True(Shown("ScreenOn"));
            Assert.True(Shown("Button_Right"));
            Assert.False(Shown("Button_Left"));
            Assert.Equal("Electrocuted", GameObject.Find("Worker").GetComponent<SkeletonAnimation>().AnimationName);
            // Once the worker is hit, Lock_2's collider is off, so the lock left on its hook can
            // no longer be grabbed.
            Assert.False(GameObject.Find("Lock_2").GetComponent<Collider2D>().enabled);
            Assert.True(host.RunUntil(() => host.IsLoaded("GameOver"), 5));
        }

        [Fact]
        public void TimeOutWithCaseRightLockedLeavesTheScreenDark()
        {
            Host host = TestHost.Start();
            host.LoadScene("IsolateEnergy");
            GameObject secondLock = GameObject.Find("Lock_2");
            Vector3 hook = secondLock.transform.position;

            // Lock_2 is let go at a point away from any button, and the check below shows it goes
            // back to where it hung.
            host.RunScript(new[] { "down Lock_1", "move Button_Right", "up", "down Lock_2", "move 0 -2", "up", "wait 1" });
            Assert.Equal(hook, secondLock.transform.position);

            // The one second already waited plus 4.1 s passes the 5 s limit of a round played
            // alone.
            host.Run(4.1f);

            Assert.True(Shown("Button_Left"));
            Assert.False(Shown("Button_Right"));
            Assert.False(Shown("ScreenOn"));
        }
    }
}
