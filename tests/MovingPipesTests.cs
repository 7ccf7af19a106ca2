/*
 * Plays the moving-pipes round inside a started mission on the headless host. Dragging both
 * workers clear leads to the cleared screen and a score of 50. Leaving one worker in place leads
 * to game over, with every pipe moved left and a score of 0. PlayUntilLate starts the round and
 * runs it well into its timer, DragOneOut performs one scripted press, move and release, and
 * Animation reads the Spine animation name that the assertions compare.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using Game.MovingPipes;
using Spine.Unity;
using TelteTia;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The moving-pipes round in a mission (seed 9 makes it round 1; Easy shows two workers, 10 s).
    /// </summary>
    public class MovingPipesTests
    {
        /// <summary>
        /// Starts the mission, then loads the round and its HUD before running 6 seconds, so the 10
        /// s Easy timer is more than half spent. Returns the spawner's own list, which the tests
        /// keep reading while the workers move.
        /// </summary>
        private static List<Character> PlayUntilLate(Host host)
        {
            Program.StartMission(host);
            host.LoadScene("MovingPipes");
            host.LoadScene("HUD");
            host.Run(6);
            return UnityEngine.Object.FindObjectOfType<CharacterSpawner>().SpawnedCharacters;
        }

        private static void DragOneOut(Host host)
        {
            // Presses on MovingPipes, moves the pointer to (0, 6) and releases. Each call moves
            // one worker, so a test calls it once for each worker it means to move.
            host.RunScript(new[] { "down MovingPipes", "move 0 6", "up" });
        }

        private static string Animation(Character worker)
        {
            return worker.GetComponentInChildren<SkeletonAnimation>().AnimationName;
        }

        [Fact]
        public void CrewDraggedOutOfThePipesPathCelebratesAndClearsTheRound()
        {
            Host host = TestHost.Start(9);
            List<Character> crew = PlayUntilLate(host);
            Assert.Equal(2, crew.Count);
            // After the 6 seconds, the light count is accepted as either 5 or 6 rather than one
            // exact value.
            Assert.InRange(UnityEngine.Object.FindObjectOfType<LightManager>().LightsOn, 5, 6);

            DragOneOut(host);
            DragOneOut(host);

            // Both workers play "Panic" even when they have been dragged clear. The outcome is
            // therefore read from InDeadZone and the loaded scene, not from the animation.
            Assert.True(host.RunUntil(() => crew.All(c => Animation(c) == "Panic"), 5));
            Assert.All(crew, c => Assert.False(c.InDeadZone));
            Assert.True(host.RunUntil(() => host.IsLoaded("ScenarioCleared"), 10));
            Assert.Equal(50, host.Container.Resolve<MissionSessionService>().Score);
        }

        [Fact]
        public void OneLeftInThePathIsBlownBackAndThePipesMove()
        {
            Host host = TestHost.Start(9);
            List<Character> crew = PlayUntilLate(host);
            List<MovingPipe> pipes = UnityEngine.Object.FindObjectsOfType<MovingPipe>().ToList();
            List<float> starts = pipes.Select(p => p.transform.position.x).ToList();

            DragOneOut(host);
            // The dragged worker is the only one above y = 0 after the move to (0, 6). Single
            // throws unless exactly one worker matches.
            Character saved = crew.Single(c => c.transform.position.y > 0);
            Character left = crew.Single(c => c != saved);

            Assert.True(host.RunUntil(() => Animation(left) == "Falling", 5));
            Assert.Equal("Panic", Animation(saved));
            Assert.True(host.RunUntil(() => host.IsLoaded("GameOver"), 10));
            // Each pipe is compared with its own start x by index, because starts was built from
            // pipes in the same order.
            Assert.All(pipes, p => Assert.True(p.transform.position.x < starts[pipes.IndexOf(p)]));
            Assert.Equal(0, host.Container.Resolve<MissionSessionService>().Score);
        }
    }
}
