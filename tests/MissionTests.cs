/*
 * Runs the example's mission through whole rounds and checks the score, the count of cleared
 * rounds, what is stored for a round and which scenes stay loaded. Other tests cover a scene
 * played with no session, a failure reported twice, player sessions looked up by id, a
 * sub-mission's score saved through its repository, and the round's time limit taken from
 * configuration for the set difficulty.
 */
using System;
using System.Linq;
using Example;
using TelteTia;
using Torrotec.Framework.Business;
using Torrotec.Framework.DAL;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Rounds of a mission through the example's ProtectHands scene (seed 15 makes it round 1).
    /// </summary>
    public class MissionTests
    {
        private const int ProtectHandsSeed = 15;

        private static CustomSubMissionSessionData StoredRound(Host host)
        {
            // Single throws unless exactly one round is stored, so this helper fits only tests
            // that have played one round.
            return host.Container.Resolve<SubMissionSessionRepository<CustomSubMissionSessionData>>().All().Single().AppSpecificData;
        }

        [Fact]
        public void GlovesThenButtonClearsTheRoundAndScoresIt()
        {
            Host host = TestHost.Start(ProtectHandsSeed);
            MissionSessionService mission = Program.StartMission(host);

            // Picking up the gloves before pressing the button is the winning order.
            string screen = Program.PlayRound(host, "ProtectHands", new[] { "down Gloves", "up", "down Button", "up" });

            Assert.Equal("ScenarioCleared", screen);
            Assert.Equal(50, mission.Score);
            Assert.Equal(1, mission.CompletedScenarios);
            Assert.Equal(SubMissionResult.Succeeded, StoredRound(host).LevelResult);
            // The played level is unloaded while the HUD stays.
            Assert.False(host.IsLoaded("ProtectHands"));
            Assert.True(host.IsLoaded("HUD"));
        }

        [Fact]
        public void TheNextRoundPlaysAnotherLevelAndKeepsTheScoreAndCount()
        {
            Host host = TestHost.Start(ProtectHandsSeed);
            MissionSessionService mission = Program.StartMission(host);
            string first = mission.GetNextLevel().Scene.Name;
            Program.PlayRound(host, first, new[] { "down Gloves", "up", "down Button", "up" });

            // The seed makes WorkingAtHeight the second level.
            string second = mission.GetNextLevel().Scene.Name;
            Assert.NotEqual(first, second);
            Assert.Equal("ScenarioCleared", Program.PlayRound(host, second, new[] { "down Vest", "move ReneVestTarget", "up" }));
            // Score and count add up over rounds: 50 for each cleared round gives 100 after two.
            Assert.Equal(100, mission.Score);
            Assert.Equal(2, mission.CompletedScenarios);
        }

        [Fact]
        public void BareHandsEndTheRoundOnGameOverAndDisposeTheHud()
        {
            Host host = TestHost.Start(ProtectHandsSeed);
            MissionSessionService mission = Program.StartMission(host);

            string screen = Program.PlayRound(host, "ProtectHands", new[] { "down Button", "up" });

            Assert.Equal("GameOver", screen);
            Assert.Equal(0, mission.Score);
            Assert.Equal(SubMissionResult.Failed, StoredRound(host).LevelResult);
            // A lost round also removes the HUD, unlike a cleared one.
            Assert.False(host.IsLoaded("HUD"));
        }

        [Fact]
        public void AFailureReportedTwiceLoadsTheGameOverScreenOnce()
        {
            Host host = TestHost.Start(ProtectHandsSeed);
            Program.StartMission(host);
            host.LoadScene("ProtectHands");
            int loads = 0;
            // Only loads of GameOver are counted, whatever other scenes load in the meantime.
            Action<UnityEngine.SceneManagement.Scene, LoadSceneMode> count = (scene, mode) => loads += scene.name == "GameOver" ? 1 : 0;
            SceneManager.sceneLoaded += count;
            ScenarioManager manager = UnityEngine.Object.FindObjectOfType<ScenarioManager>();

            // The second report must not queue a second load of the game-over screen.
            manager.ScenarioFailed();
            manager.ScenarioFailed();
            host.Run(5);
            // The handler is removed because sceneLoaded is static and would otherwise keep
            // counting in later tests.
            SceneManager.sceneLoaded -= count;

            Assert.Equal(1, loads);
        }

        [Fact]
        public void AScenePlayedAloneWithoutASessionStillChangesScreen()
        {
            Host host = TestHost.Start();
            host.LoadScene("ProtectHands");

            host.RunScript(new[] { "down Gloves", "up", "down Button", "up" });

            // With no mission, the scene still moves on to the cleared screen within 10 s of play.
            Assert.True(host.RunUntil(() => host.IsLoaded("ScenarioCleared"), 10));
            Assert.False(host.IsLoaded("ProtectHands"));
        }

        [Fact]
        public void AStoredPlayerSessionIsFoundByIdOnceEndedAndAnUnknownIdIsRefused()
        {
            Host host = TestHost.Start();
            Program.StartMission(host);
            IPlayerSessionService players = host.Container.Resolve<IPlayerSessionService>();
            Guid id = players.GetCurrentSession().Id;

            // Assert.Throws wants exactly Exception, not a subclass, for an id that was never
            // stored.
            Assert.Throws<Exception>(() => players.GetSession(Guid.NewGuid()));
            players.EndSession();
            // After EndSession, the session is still stored and is found by the id it had while
            // current.
            Assert.Equal(id, players.GetSession(id).Id);
        }

        [Fact]
        public void UpdateSavesASubMissionsScore()
        {
            // Start is called for its setup only. The repositories below are made directly, not
            // resolved from a container.
            TestHost.Start();
            SubMissionSessionRepository<CustomSubMissionSessionData> rounds = new SubMissionSessionRepository<CustomSubMissionSessionData>();
            SubMissionSession<CustomSubMissionSessionData> changed = new SubMissionSession<CustomSubMissionSessionData>();
            // The changed session takes only the Id of the created one, so Update gets a record
            // with an existing id and a new score of 40.
            changed.Id = rounds.Create(new SubMissionSession<CustomSubMissionSessionData>()).Id;
            changed.Score = 40;

            rounds.Update(changed);

            // The score is read back through a fresh repository, so the 40 must have been saved
            // rather than kept in the first instance.
            Assert.Equal(40, new SubMissionSessionRepository<CustomSubMissionSessionData>().All().Single().Score);
        }

        [Fact]
        public void TheHudClockRunningOutEndsTheRound()
        {
            Host host = TestHost.Start(ProtectHandsSeed);
            Program.StartMission(host);

            Assert.Equal("GameOver", Program.PlayRound(host, "ProtectHands", new string[0]));
            // With no input, the HUD clock runs down to exactly 0 and the round is lost.
            Assert.Equal(0f, StoredRound(host).TimeLeft);
        }

        [Fact]
        public void TheTimeLimitComesFromTheLevelsConfigurationForTheDifficulty()
        {
            Host host = TestHost.Start();
            MissionSessionService mission = Program.StartMission(host);
            // Hard is set before the sub-mission starts, so StartSession picks its time for Hard.
            host.Container.Resolve<MissionSessionRepository<CustomMissionSessionData>>().All().Single().Difficulty = (int)Torrotec.Framework.Difficulty.Hard;
            Level level = mission.GetNextLevel();

            SubMissionSessionService rounds = host.Container.Resolve<SubMissionSessionService>();
            rounds.StartSession(level);

            float hardTime = host.Container.Resolve<ConfigurationService>().GetValue<float>(level.Configuration.Name, "HardTime");
            Assert.Equal(hardTime, rounds.TimeForScenario);
            // EasyTime must differ from HardTime, or the check above could not tell the two keys
            // apart.
            Assert.NotEqual(host.Container.Resolve<ConfigurationService>().GetValue<float>(level.Configuration.Name, "EasyTime"), hardTime);
        }
    }
}
