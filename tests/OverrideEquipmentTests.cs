/*
 * Tests the override-equipment round. Tapping the thumbs-down characters brings out the
 * extinguishers, and pressing the button then puts the flame out and clears the round for 50
 * points. Pressing the button while a thumb is still down kills every character, replaces the
 * flame with three fires and ends on game over. Letting the timer run out presses the button
 * automatically and also scores 0. LoadRound starts seed 1's mission and loads the round with its
 * HUD.
 */
using System.Linq;
using Example;
using Game.OverrideEquipment;
using Spine.Unity;
using TelteTia;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The override round in a mission (seed 1 makes it round 1; Easy: Char1 and Char3 thumbs down).
    /// </summary>
    public class OverrideEquipmentTests
    {
        private static Host LoadRound()
        {
            Host host = TestHost.Start(1);
            Program.StartMission(host);
            host.LoadScene("OverrideEquipment");
            host.LoadScene("HUD");
            return host;
        }

        [Fact]
        public void OverrideWithEveryThumbUpPutsTheFlameOutAndClearsTheRound()
        {
            Host host = LoadRound();
            OverrideEquipmentManager manager = UnityEngine.Object.FindObjectOfType<OverrideEquipmentManager>();

            // Tapping Char1 and Char3, the two thumbs-down characters at Easy, turns every thumb
            // up, which activates Extinguishers.
            host.RunScript(new[] { "down Char1", "up", "down Char3", "up" });
            Assert.True(manager.Extinguishers.activeSelf);
            // This lookup happens only after Extinguishers is active, because FindObjectOfType
            // skips inactive objects.
            ExtinguisherController extinguisher = UnityEngine.Object.FindObjectOfType<ExtinguisherController>();
            Assert.Equal("Thumbsup", GameObject.Find("Josh").GetComponent<SkeletonAnimation>().AnimationName);

            host.RunScript(new[] { "down Button", "up" });
            Assert.True(host.RunUntil(() => extinguisher.State == ExtinguisherState.Extinguishing, 5));
            Assert.True(host.RunUntil(() => host.IsLoaded("ScenarioCleared"), 10));
            Assert.Equal(50, host.Container.Resolve<MissionSessionService>().Score);
        }

        [Fact]
        public void OverrideWithAThumbDownSetsEveryoneOnFire()
        {
            Host host = LoadRound();
            CharacterController[] crew = UnityEngine.Object.FindObjectsOfType<CharacterController>();

            // Only Char1 is tapped, so Char3 stays thumbs down when Button is pressed. The 0.5 s
            // wait gives the fire time to reach every character.
            host.RunScript(new[] { "down Char1", "up", "down Button", "up", "wait 0.5" });

            Assert.All(crew, c => Assert.Equal(CharacterState.Dead, c.State));
            Assert.Null(GameObject.Find("Flame"));
            // Once the Flame object is gone, exactly three objects named Fire are expected.
            Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<GameObject>().Count(o => o.name == "Fire"));
            Assert.True(host.RunUntil(() => host.IsLoaded("GameOver"), 10));
            // The fire played out; no pose change that was still playing replaced it.
            Assert.All(crew, c => Assert.Null(c.GetComponent<SkeletonAnimation>().AnimationName));
        }

        [Fact]
        public void TimeOutPressesTheButtonForThePlayer()
        {
            Host host = TestHost.Start(1);
            Program.StartMission(host);

            // With an empty script the round runs until its time is out. The timeout presses the
            // button while the thumbs are still down, so the round ends on GameOver with no
            // points.
            Assert.Equal("GameOver", Program.PlayRound(host, "OverrideEquipment", new string[0]));
            Assert.Equal(0, host.Container.Resolve<MissionSessionService>().Score);
        }
    }
}
