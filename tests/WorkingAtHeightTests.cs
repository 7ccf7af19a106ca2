/*
 * Three xUnit tests each start a fresh host with seed 8, start the mission, then play the
 * WorkingAtHeight round through Program.PlayRound with a list of input commands. They check the
 * returned screen name and, through StoredRound, the single sub-mission session record the round
 * stored.
 */
using System.Linq;
using Example;
using TelteTia;
using Torrotec.Framework;
using Torrotec.Framework.DAL;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The height round through the example's scene (seed 8 makes it round 1), judged when the
    /// level's time runs out.
    /// </summary>
    public class WorkingAtHeightTests
    {
        private const int WorkingAtHeightSeed = 8;

        /// <summary>
        /// Single throws unless exactly one sub-mission session exists, so each test must play
        /// exactly one round before reading it.
        /// </summary>
        private static CustomSubMissionSessionData StoredRound(Host host)
        {
            return host.Container.Resolve<SubMissionSessionRepository<CustomSubMissionSessionData>>().All().Single().AppSpecificData;
        }

        [Fact]
        public void AVestOnTheWorkerAtHeightClearsTheEasyRoundWhenTheTimeRunsOut()
        {
            Host host = TestHost.Start(WorkingAtHeightSeed);
            Program.StartMission(host);

            // The commands form one down, move, up gesture on Vest ending at ReneVestTarget.
            string screen = Program.PlayRound(host, "WorkingAtHeight", new[] { "down Vest", "move ReneVestTarget", "up" });

            Assert.Equal("ScenarioCleared", screen);
            Assert.Equal(0f, StoredRound(host).TimeLeft);
        }

        [Fact]
        public void AnUnvestedWorkerAtHeightEndsOnGameOver()
        {
            Host host = TestHost.Start(WorkingAtHeightSeed);
            Program.StartMission(host);

            // An empty array plays the round with no input at all.
            Assert.Equal("GameOver", Program.PlayRound(host, "WorkingAtHeight", new string[0]));
            Assert.Equal(SubMissionResult.Failed, StoredRound(host).LevelResult);
        }

        [Fact]
        public void AboveModerateTheOpenHoleNeedsTheFenceEvenWithEveryWorkerVested()
        {
            Host host = TestHost.Start(WorkingAtHeightSeed);
            Program.StartMission(host);
            // The difficulty is set after StartMission creates the mission session and before the
            // round is played.
            host.Container.Resolve<MissionSessionRepository<CustomMissionSessionData>>().All().Single().Difficulty = (int)Difficulty.Hard;

            string screen = Program.PlayRound(host, "WorkingAtHeight", new[]
            {
                "down Vest", "move ReneVestTarget", "up", "down Vest", "move ClimberVestTarget", "up"
            });

            Assert.Equal("GameOver", screen);
        }
    }
}
