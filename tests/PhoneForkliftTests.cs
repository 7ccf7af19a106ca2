/*
 * Plays the phone-and-forklift round with seed 4, mostly through Program.PlayRound, which returns
 * the name of the screen the round ends on. A single scripted flick clears the round at Easy, but
 * not once the stored session's difficulty is raised to Moderate. A third test loads the scene
 * directly and checks that the alarm starts in the round's last second while the forklift is
 * driving.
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
    /// The phone round through the example's scene (seed 4 makes it round 1; one walker at Easy).
    /// </summary>
    public class PhoneForkliftTests
    {
        private const int PhoneForkliftSeed = 4;
        /// <summary>
        /// Waits a second, presses Phone, moves the pointer to (0, 7) and releases. This handles
        /// the single walker at Easy only.
        /// </summary>
        private static readonly string[] FlickOnePhone = { "wait 1", "down Phone", "move 0 7", "up" };

        [Fact]
        public void EveryPhoneFlickedBeforeTheForkliftPassesClearsTheRound()
        {
            Host host = TestHost.Start(PhoneForkliftSeed);
            Program.StartMission(host);

            Assert.Equal("ScenarioCleared", Program.PlayRound(host, "PhoneForklift", FlickOnePhone));
        }

        [Fact]
        public void AWalkerStillOnThePhoneInTheForkliftsWayEndsOnGameOver()
        {
            Host host = TestHost.Start(PhoneForkliftSeed);
            Program.StartMission(host);
            // Changes the stored mission session before the round is played, so the round reads
            // Moderate. Single throws unless exactly one session is stored.
            host.Container.Resolve<MissionSessionRepository<CustomMissionSessionData>>().All().Single().Difficulty = (int)Difficulty.Moderate;

            Assert.Equal("GameOver", Program.PlayRound(host, "PhoneForklift", FlickOnePhone));
        }

        [Fact]
        public void TheAlarmStartsInTheLastSecondWhileTheForkliftDrivesBy()
        {
            Host host = TestHost.Start(PhoneForkliftSeed);
            Program.StartMission(host);
            host.LoadScene("PhoneForklift");
            host.LoadScene("HUD");
            host.RunScript(FlickOnePhone);
            AlarmController alarm = Object.FindObjectOfType<AlarmController>();

            // Waits up to 10 s for the alarm. Time left is read at the moment the alarm starts and
            // must fall within [0, 1] s.
            Assert.True(host.RunUntil(() => alarm.IsStarted, 10f));
            Assert.InRange(host.Container.Resolve<SubMissionSessionService>().TimeLeft, 0f, 1f);
            Assert.Equal(ForkLiftController.ForkliftState.Driving, Object.FindObjectOfType<ForkLiftController>().State);
        }
    }
}
