/*
 * Exercises the state-machine framework: graphs of nodes joined by event-labelled edges, actions
 * attached to nodes, graph variables, and node serialization. Machine builds a star-shaped graph
 * from names, Add attaches a configured action to a node, and Frames steps the engine a set number
 * of frames. The tests then read the current node, action counters and scene objects. Probe counts
 * the lifecycle calls and Gauge gives CallMethod and TestField a target. One test instead runs the
 * example StateMachine scene and records the order of the states it enters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Example;
using Newtonsoft.Json;
using Spine.Unity;
using Torrotec.Framework;
using Torrotec.Framework.Entities;
using Torrotec.Framework.StateMachine.Actions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    public class StateMachineTests
    {
        /// <summary>
        /// Counts a node's calls to an action.
        /// </summary>
        public class Probe : StateMachineAction
        {
            /// <summary>
            /// ToString reports these counters as Initialized/Executed/Terminated. For example, an
            /// action on the start node reads "1/2/0" after two frames.
            /// </summary>
            public int Initialized, Executed, Terminated;

            public override void Initialize()
            {
                Initialized++;
            }

            public override void Execute()
            {
                Executed++;
            }

            public override void Terminate()
            {
                Terminated++;
            }

            public override string ToString()
            {
                return Initialized + "/" + Executed + "/" + Terminated;
            }
        }

        /// <summary>
        /// A method for CallMethod, fields for TestField.
        /// </summary>
        public class Gauge : MonoBehaviour
        {
            /// <summary>
            /// Calls is raised only by the private Tick, which CallMethod reaches by name. Count is
            /// an int set to 1, and Ready is true while Idle is false, which gives TestField a true
            /// bool, a false bool and a non-bool to test.
            /// </summary>
            public int Calls, Count = 1;
            public bool Ready = true, Idle;

            private void Tick()
            {
                Calls++;
            }
        }

        /// <summary>
        /// A graph with nodes of those names, the first the start node, and an edge from it to
        /// each other node on the event "To" + that node's name.
        /// </summary>
        private static StateMachineGraph Machine(params string[] names)
        {
            // Each graph sits on its own new GameObject, so actions aimed at the graph's object
            // affect only that graph.
            StateMachineGraph graph = new GameObject("Machine").AddComponent<StateMachineGraph>();
            foreach (string name in names)
            {
                StateMachineNode node = BaseNode.Create<StateMachineNode>();
                node.name = name;
                graph.AddNode(node);
                // Every node gets a "To" event, the start node included. "ToA" therefore exists
                // even though no edge leads into A unless a test adds one.
                graph.StateEvents.Add(StateMachineEvent.Create("To" + name));
            }
            for (int i = 1; i < names.Length; i++)
            {
                // Edges leave only the start node. For example, Machine("A", "B", "C") gives A→B
                // on "ToB" and A→C on "ToC", with no edge between B and C.
                graph.Nodes[0].AddNeighbour<StateMachineEdge>(graph.Nodes[i]).SetEvent("To" + names[i]);
            }
            graph.StartNode = (StateMachineNode)graph.Nodes[0];
            return graph;
        }

        /// <summary>
        /// Adds an action set up before the node's save/load round trip of it.
        /// </summary>
        private static T Add<T>(StateMachineNode node, Action<T> setUp) where T : StateMachineAction
        {
            // The returned object is the one tests read later (Probe counts, Wait.IsFinished), so
            // those assertions rely on the node running this same instance.
            T action = StateMachineAction.Create<T>(node);
            setUp(action);
            node.AddAction(action);
            return action;
        }

        private static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Engine.Step(Host.FrameTime);
            }
        }

        [Fact]
        public void ExampleSceneEntersItsStatesInOrder()
        {
            Host host = TestHost.Start();
            host.LoadScene("StateMachine");
            StateMachineGraph graph = Object.FindObjectOfType<StateMachineGraph>();
            List<string> entered = new List<string>();
            // Steps 5 seconds of frames and records a node name only when it differs from the last
            // one recorded, so a state held for many frames appears once.
            for (float t = 0; t < 5; t += Host.FrameTime)
            {
                Engine.Step(Host.FrameTime);
                if (entered.LastOrDefault() != graph.CurrentNode.name)
                {
                    entered.Add(graph.CurrentNode.name);
                }
            }
            Assert.Equal(new[] { "Walk", "Check", "Rest", "Alarm" }, entered);
            Assert.True(GameObject.Find("Alarm").GetComponent<AlarmController>().IsStarted);
        }

        [Fact]
        public void AnEventMovesTheGraphOnlyAlongAnEdgeLeavingTheCurrentNodeExitingAndEnteringActions()
        {
            TestHost.Start();
            StateMachineGraph graph = Machine("A", "B", "C");
            StateMachineNode b = (StateMachineNode)graph.Nodes[1];
            Probe first = Add<Probe>(graph.StartNode, a => { });
            Probe second = Add<Probe>(b, a => { });
            Probe disabled = Add<Probe>(b, a => a.Enabled = false);
            // After two frames the start node's probe has been initialized once and executed
            // twice. B's probes are untouched.
            Frames(2);
            Assert.Equal("1/2/0 0/0/0", first + " " + second);
            // "ToB" leaves A along its edge, which terminates first and initializes second. "ToC"
            // has no edge out of B, so it is ignored and the graph stays in B.
            graph.TriggerEvent("ToB");
            graph.TriggerEvent("ToC");
            Assert.Equal("B", graph.CurrentNode.name);
            // second has not executed because no frame ran after entering B. The disabled probe
            // was never initialized.
            Assert.Equal("1/2/1 1/0/0 0/0/0", first + " " + second + " " + disabled);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SetVariablesPerTypeAndComparesFireTheirSuccessOrFailEvent(bool equal)
        {
            TestHost.Start();
            // Builds four graphs, one per variable type, each with a Set action followed by a
            // Compare action on its start node. When equal is false, every pair differs: false
            // against true, 4 against 3, 0.25 against 0.5, and "On" against "on", the last showing
            // that string comparison is case-sensitive.
            StateMachineGraph[] g = Enumerable.Range(0, 4).Select(i => Machine("A", "Yes", "No")).ToArray();
            Add<SetBool>(g[0].StartNode, a => { a.VariableName = "v"; a.Value = equal; });
            Add<CompareBool>(g[0].StartNode, a => { a.VariableName = "v"; a.Value = true; a.EventOnTrue = "ToYes"; a.EventOnFalse = "ToNo"; });
            Add<SetInt>(g[1].StartNode, a => { a.VariableName = "v"; a.Value = equal ? 3 : 4; });
            Add<CompareInt>(g[1].StartNode, a => { a.VariableName = "v"; a.Value = 3; a.EventOnSucces = "ToYes"; a.EventOnFail = "ToNo"; });
            Add<SetFloat>(g[2].StartNode, a => { a.VariableName = "v"; a.Value = equal ? 0.5f : 0.25f; });
            Add<CompareFloat>(g[2].StartNode, a => { a.VariableName = "v"; a.Value = 0.5f; a.EventOnSucces = "ToYes"; a.EventOnFail = "ToNo"; });
            Add<SetString>(g[3].StartNode, a => { a.VariableName = "v"; a.Value = equal ? "on" : "On"; });
            Add<CompareString>(g[3].StartNode, a => { a.VariableName = "v"; a.Value = "on"; a.EventOnSucces = "ToYes"; a.EventOnFail = "ToNo"; });
            // One frame is enough for each Compare to see the value written by the Set added
            // before it.
            Frames(1);
            StateMachineVariables v = g[1].Variables;
            // Variables are kept per type. g[1] set only an int "v", so the same name reads false,
            // 0 and null as a bool, float and string.
            Assert.Equal(Tuple.Create(false, equal ? 3 : 4, 0f, (string)null), Tuple.Create(v.GetBool("v"), v.GetInt("v"), v.GetFloat("v"), v.GetString("v")));
            Assert.Equal(equal ? "on" : "On", g[3].Variables.GetString("v"));
            string yes = equal ? "Yes" : "No";
            Assert.Equal(new[] { yes, yes, yes, yes }, g.Select(graph => graph.CurrentNode.name));
        }

        [Fact]
        public void WaitFireEventMoveTowardsAndScaleTowardsFinishOnceTheirTimeHasPassed()
        {
            Host host = TestHost.Start();
            StateMachineGraph graph = Machine("A", "B");
            Wait wait = Add<Wait>(graph.StartNode, a => a.WaitTime = 0.3f);
            Add<FireEvent>(graph.StartNode, a => { a.EventName = "ToB"; a.delay = 0.5f; });
            StateMachineGraph mover = Machine("Go", "There");
            mover.transform.position = new Vector3(0, 2, 5);
            // MoveTowards runs from x 0 to x 3 at speed 6, which takes 0.5 s. Y and Z are null, so
            // y 2 and z 5 are kept.
            Add<MoveTowards>(mover.StartNode, a => { a.X = 3; a.Y = null; a.Z = null; a.Speed = 6; a.FinishEvent = "ToThere"; });
            StateMachineGraph grower = Machine("Grow", "Grown");
            // ScaleTowards grows x from 1 to 3 at speed 6, which takes about 0.33 s.
            Add<ScaleTowards>(grower.StartNode, a => { a.X = 3; a.Y = null; a.Z = null; a.Speed = 6; a.FinishEvent = "ToGrown"; });
            // At 0.2 s, nothing has finished.
            host.Run(0.2f);
            Assert.Equal("A False Go Grow", graph.CurrentNode.name + " " + wait.IsFinished + " " + mover.CurrentNode.name + " " + grower.CurrentNode.name);
            // At 0.4 s, the 0.3 s Wait and the scaling have finished. The move still needs 0.5 s
            // and FireEvent's 0.5 s delay has not elapsed, so graph and mover have not moved on.
            host.Run(0.2f);
            Assert.Equal("A True Go Grown", graph.CurrentNode.name + " " + wait.IsFinished + " " + mover.CurrentNode.name + " " + grower.CurrentNode.name);
            // At 0.6 s, FireEvent has sent "ToB" and the move has reached x 3.
            host.Run(0.2f);
            Assert.Equal("B There", graph.CurrentNode.name + " " + mover.CurrentNode.name);
            Assert.Equal(new Vector3(3, 2, 5), mover.transform.position);
            Assert.Equal(new Vector3(3, 1, 1), grower.transform.localScale);
        }

        [Fact]
        public void WaitAndFireEventStartOverWhenTheirStateIsEnteredAgain()
        {
            Host host = TestHost.Start();
            StateMachineGraph graph = Machine("A", "B");
            // Adds an edge from B back to A on "ToA", so A can be entered a second time.
            graph.Nodes[1].AddNeighbour<StateMachineEdge>(graph.StartNode).SetEvent("ToA");
            Wait wait = Add<Wait>(graph.StartNode, a => a.WaitTime = 0.3f);
            Add<FireEvent>(graph.StartNode, a => { a.EventName = "ToB"; a.delay = 0.5f; });
            // By 0.6 s the first pass is over: FireEvent has moved the graph to B at 0.5 s.
            host.Run(0.6f);

            // Re-entering A restarts both timers. At 0.2 s the 0.3 s Wait is unfinished; by 0.6 s
            // the wait has finished and FireEvent's 0.5 s delay has sent the graph to B again.
            graph.TriggerEvent("ToA");
            host.Run(0.2f);
            Assert.Equal("A False", graph.CurrentNode.name + " " + wait.IsFinished);
            host.Run(0.4f);
            Assert.Equal("B True", graph.CurrentNode.name + " " + wait.IsFinished);
        }

        [Fact]
        public void ActionsActOnTheirTargetOrTheGraphsObjectOnceOrEveryFrame()
        {
            Host host = TestHost.Start();
            StateMachineGraph graph = Machine("A");
            StateMachineNode node = graph.StartNode;
            // Actions given no target act on this object, which starts at (1, 2, 3) with scale 2.
            graph.transform.position = new Vector3(1, 2, 3);
            graph.transform.localScale = new Vector3(2, 2, 2);
            BoxCollider2D box = graph.gameObject.AddComponent<BoxCollider2D>();
            Rigidbody2D body = graph.gameObject.AddComponent<Rigidbody2D>();
            GameObject sign = new GameObject("Sign");
            SpriteRenderer renderer = sign.AddComponent<SpriteRenderer>();
            SkeletonAnimation skeleton = sign.AddComponent<SkeletonAnimation>();
            AudioSource audio = sign.AddComponent<AudioSource>();
            GameObject prefab = Engine.BuildAsset(() => new GameObject("Crate"));
            Add<SetRendererState>(node, a => a.target = sign);
            // Configured with no target, ColliderState acts on the graph's own BoxCollider2D,
            // which ends disabled.
            Add<ColliderState>(node, a => { });
            Add<RigidBody>(node, a => { a.isKinematic = true; a.gravity = 0.5f; });
            Add<SetSpineSkin>(node, a => { a.Receiver = sign; a.SkinName = "red"; });
            Add<SetSpineAttachment>(node, a => { a.Receiver = sign; a.SlotName = "hat"; a.AttachmentName = "cap"; });
            Add<StartSpineAnimation>(node, a => { a.Receiver = sign; a.AnimationName = "run"; a.timeScale = 2; });
            Add<PlayAudioSource>(node, a => { a.audioSource = audio; a.StartTime = 0.5f; a.Loop = false; });
            Add<InstantiateObject>(node, a => { a.ObjectToInstantiate = prefab; a.Position = new Vector3(1, 2, 0); });
            // FollowMouse places the sign at the pointer. After "move 2 -1" and then "move -3 1",
            // the sign ends at (-3, 1, 0), the last point moved to.
            Add<FollowMouse>(node, a => a.target = sign);
            // X is null, so x stays 1, and Y sets 5. The assertion expects z to end at 0.
            Add<SetPosition>(node, a => { a.X = null; a.Y = 5; });
            // Y is null, so y keeps the scale of 2, giving (3, 2, 4).
            Add<SetScale>(node, a => { a.X = 3; a.Y = null; a.Z = 4; });
            Gauge once = graph.gameObject.AddComponent<Gauge>();
            Gauge every = graph.gameObject.AddComponent<Gauge>();
            Add<CallMethod>(node, a => { a.MonoBehaviour = once; a.MethodName = "Tick"; });
            // With EveryFrame set, this call repeats each frame, while the call above runs only
            // once. The two Execute calls leave "1 2", one frame each.
            Add<CallMethod>(node, a => { a.MonoBehaviour = every; a.MethodName = "Tick"; a.EveryFrame = true; });
            host.Execute("move 2 -1");
            host.Execute("move -3 1");
            Assert.Equal("False False True True False", renderer.enabled + " " + box.enabled + " " + body.isKinematic + " " + audio.isPlaying + " " + audio.loop);
            Assert.Equal(new[] { 0.5f, 0.5f, 2f }, new[] { body.gravityScale, audio.time, skeleton.state.TimeScale });
            Assert.Equal("red cap run", skeleton.skeleton.Skin.Name + " " + skeleton.skeleton.GetAttachment("hat") + " " + skeleton.AnimationName);
            // Exactly one clone exists after two frames, so InstantiateObject ran only once.
            GameObject crate = Assert.Single(Object.FindObjectsOfType<GameObject>(), o => o.name == "Crate(Clone)");
            Assert.Equal(new Vector3(1, 2, 0), crate.transform.position);
            Assert.Equal(new Vector3(-3, 1, 0), sign.transform.position);
            Assert.Equal(new Vector3(1, 5, 0), graph.transform.position);
            Assert.Equal(new Vector3(3, 2, 4), graph.transform.localScale);
            Assert.Equal("1 2", once.Calls + " " + every.Calls);
        }

        [Theory]
        [InlineData("Ready", "Yes")]
        [InlineData("Idle", "No")]
        [InlineData("Count", "No")]
        public void TestFieldFiresItsTrueEventOnlyForATrueBoolField(string field, string node)
        {
            TestHost.Start();
            StateMachineGraph graph = Machine("A", "Yes", "No");
            Gauge gauge = graph.gameObject.AddComponent<Gauge>();
            Add<TestField>(graph.StartNode, a => { a.MonoBehaviour = gauge; a.FieldName = field; a.EventOnTrue = "ToYes"; a.EventOnFalse = "ToNo"; });
            Frames(1);
            // Only Ready, a true bool, leads to Yes. The false bool Idle and the int Count, even
            // though its value is 1, both lead to No.
            Assert.Equal(node, graph.CurrentNode.name);
        }

        [Fact]
        public void EdgesToSelfOrIntoAnotherGraphAndUnknownActionNamesAreRefused()
        {
            TestHost.Start();
            StateMachineGraph one = Machine("A", "B");
            StateMachineGraph two = Machine("C");
            BaseNode a = one.StartNode;
            // An edge to the node itself and an edge into another graph both return null, leaving
            // A with its single edge to B.
            Assert.Null(a.AddNeighbour<StateMachineEdge>(a));
            Assert.Null(a.AddNeighbour<StateMachineEdge>(two.StartNode));
            Assert.Single(a.Edges);
            // A node that already belongs to one graph is refused by another.
            Assert.False(two.AddNode(a));
            // Creating an action by name returns null for an unknown name and a Wait for "Wait".
            Assert.Null(StateMachineAction.Create("NoSuchAction", one.StartNode));
            Assert.IsType<Wait>(StateMachineAction.Create("Wait", one.StartNode));
        }

        [Fact]
        public void ANodeSavedAgainBeforeItsGraphIsFoundKeepsItsConnections()
        {
            TestHost.Start();
            StateMachineGraph graph = Machine("A", "B");
            JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new SerializeFieldContractResolver() };
            // The node is serialized first, then round-tripped through JSON using the
            // SerializeFieldContractResolver.
            graph.Nodes[0].Serialize();
            BaseNode loaded = JsonConvert.DeserializeObject<StateMachineNode>(JsonConvert.SerializeObject(graph.Nodes[0], settings), settings);
            // With the graph unregistered, the first Deserialize of the loaded node cannot find
            // its graph.
            ObjectManager<GraphManager>.Instance.Unregister(graph);

            loaded.Deserialize();
            // Serializing again while the graph is missing must not drop the saved connections.
            loaded.Serialize();
            ObjectManager<GraphManager>.Instance.Register(graph);
            // After the graph is registered again, Deserialize restores the edge to B and its
            // single neighbour.
            loaded.Deserialize();

            Assert.Same(graph.Nodes[1], Assert.Single(loaded.Neighbours));
            Assert.Single(loaded.Edges);
        }
    }
}
