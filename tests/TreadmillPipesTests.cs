/*
 * Plays the treadmill round with seed 3. Sending Rene across 0.1 s in clears the round, while
 * sending him at 3 s gets him hit and ends on game over with time still left. A third test loads
 * the scene alone and follows one pipe as it leaves past the right end, returns to the pool, and
 * is spawned again at the left.
 */
using System.Linq;
using Example;
using TelteTia;
using Torrotec.Framework.DAL;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The treadmill round through the example's scene (seed 3 makes it round 1; at Easy one
    /// worker of three crosses, and pipes come from the left).
    /// </summary>
    public class TreadmillPipesTests
    {
        private const int TreadmillPipesSeed = 3;

        [Fact]
        public void TheWorkerSentAcrossBetweenThePipesClearsTheRound()
        {
            Host host = TestHost.Start(TreadmillPipesSeed);
            Program.StartMission(host);

            // Tapping Rene at 0.1 s sends him across through a gap between the pipes.
            Assert.Equal("ScenarioCleared", Program.PlayRound(host, "TreadmillPipes", new[] { "wait 0.1", "down Rene", "up" }));
        }

        [Fact]
        public void APipeHittingTheWorkerOnTheWayEndsOnGameOverBeforeTheTimeIsUp()
        {
            Host host = TestHost.Start(TreadmillPipesSeed);
            Program.StartMission(host);

            string screen = Program.PlayRound(host, "TreadmillPipes", new[] { "wait 3", "down Rene", "up" });

            Assert.Equal("GameOver", screen);
            CustomSubMissionSessionData round = host.Container.Resolve<SubMissionSessionRepository<CustomSubMissionSessionData>>().All().Single().AppSpecificData;
            // Time left is still above zero, which shows the hit ended the round before the timer
            // did.
            Assert.True(round.TimeLeft > 0);
        }

        [Fact]
        public void APipePastTheEndGoesBackToThePoolAndIsSpawnedAgain()
        {
            // Uses no seed and no mission, only the scene on its own.
            Host host = TestHost.Start();
            host.LoadScene("TreadmillPipes");
            host.Run(Host.FrameTime);
            // The pipe furthest right is the first to pass the end of the treadmill.
            GameObject first = Object.FindObjectsOfType<PipeController>().OrderByDescending(p => p.transform.position.x).First().gameObject;

            Assert.True(host.RunUntil(() => !first.activeSelf, 10f));
            // The pipe is deactivated only after passing x 25. Once reused it reappears at about x
            // -14, where pipes enter from the left.
            Assert.True(first.transform.position.x > 25f);
            Assert.True(host.RunUntil(() => first.activeSelf, 10f));
            Assert.InRange(first.transform.position.x, -14f, -13.9f);
        }
    }
}
