/*
 * Plays LiftPlan rounds by dragging the forklift to container slots read off the on-screen plan
 * list. Lifting the planned containers in order clears the round, and letting go out of turn drops
 * the forklift and ends on game over. StartRound sets up the mission and the scenes, Entry reads
 * one line of the plan, and DragTo turns that line into a drag. Tests rely on the seed and on
 * Moderate for the plan's length.
 */
using System.Globalization;
using System.Linq;
using Example;
using Spine.Unity;
using TelteTia;
using TelteTia.LiftPlan;
using Torrotec.Framework.DAL;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// LiftPlan rounds in a mission (seed 7 makes it round 1) at difficulty Moderate: two
    /// containers are planned, and the seeded forklift does not start on the first.
    /// </summary>
    public class LiftPlanTests
    {
        private const int LiftPlanSeed = 7;

        private static MissionSessionService StartRound(Host host)
        {
            MissionSessionService mission = Program.StartMission(host);
            // The difficulty is changed after the mission starts but before the scene loads, so
            // the round is set up for Moderate.
            host.Container.Resolve<MissionSessionRepository<CustomMissionSessionData>>().All().Single().Difficulty = (int)Torrotec.Framework.Difficulty.Moderate;
            host.LoadScene("LiftPlan");
            host.LoadScene("HUD");
            // Half a second of play runs before any test reads the plan list or looks for the
            // forklift clone.
            host.Run(0.5f);
            return mission;
        }

        private static GameObject Entry(int number)
        {
            return GameObject.Find("Plan" + number);
        }

        /// <summary>
        /// Drags the forklift to the slot of the plan list's entry and lets go.
        /// </summary>
        private static void DragTo(Host host, int entry)
        {
            // The entry's text is the container number. int.Parse throws on an empty entry, so
            // only filled lines can be dragged to.
            int nr = int.Parse(Entry(entry).GetComponent<Text>().text);
            float x = Object.FindObjectOfType<ContainerPositions>().GetContainer(nr).DownPosition.x;
            host.Execute("down ForkLifter(Clone)");
            // Only the slot's x is used, with 0 for y. The invariant culture writes the number
            // with a dot as the decimal sign on any machine.
            host.Execute("move " + x.ToString(CultureInfo.InvariantCulture) + " 0");
            host.Execute("up");
        }

        [Fact]
        public void LiftingThePlannedContainersInOrderClearsTheRoundAfterTheLast()
        {
            Host host = TestHost.Start(LiftPlanSeed);
            MissionSessionService mission = StartRound(host);
            Assert.NotEqual(string.Empty, Entry(1).GetComponent<Text>().text);
            Assert.NotEqual(string.Empty, Entry(2).GetComponent<Text>().text);
            Assert.All(new[] { 3, 4, 5 }, n => Assert.Equal(string.Empty, Entry(n).GetComponent<Text>().text));
            SpriteRenderer firstCheck = Entry(1).GetComponentInChildren<SpriteRenderer>();
            SpriteRenderer secondCheck = Entry(2).GetComponentInChildren<SpriteRenderer>();

            DragTo(host, 1);
            Assert.True(host.RunUntil(() => firstCheck.enabled, 5f));
            Assert.False(secondCheck.enabled);
            // One container lifted earns nothing yet; the 50 points come only when the round ends.
            Assert.Equal(0, mission.Score);

            DragTo(host, 2);
            Assert.True(host.RunUntil(() => secondCheck.enabled, 5f));
            Assert.True(host.RunUntil(() => host.IsLoaded("ScenarioCleared"), 5f));
            Assert.Equal(50, mission.Score);
        }

        [Fact]
        public void LettingGoOnASlotOutOfTurnDropsTheForkliftAndLosesTheRound()
        {
            Host host = TestHost.Start(LiftPlanSeed);
            MissionSessionService mission = StartRound(host);
            GameObject forkLifter = GameObject.Find("ForkLifter(Clone)");

            DragTo(host, 2);

            // These are read straight after the drag, with no time run, so the fall starts at the
            // moment of letting go.
            Assert.Equal("Falling", forkLifter.GetComponent<SkeletonAnimation>().AnimationName);
            Assert.False(forkLifter.GetComponent<Collider2D>().enabled);
            Assert.True(host.RunUntil(() => host.IsLoaded("GameOver"), 5f));
            Assert.Equal(0, mission.CompletedScenarios);
        }
    }
}
