using System;
using System.Collections.Generic;
using System.Linq;
using Example;
using Spine.Unity;
using Torrotec.Framework;
using Torrotec.Framework.StateMachine.Actions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    public class StateMachineTests
    {
        /// <summary>
        /// Counts the calls a node makes to an action.
        /// </summary>
        public class Probe : StateMachineAction
        {
            public int Initialized, Executed, Terminated;

            public override void Initialize() { Initialized++; }

            public override void Execute() { Executed++; }

            public override void Terminate() { Terminated++; }

            public string Counts() { return Initialized + "/" + Executed + "/" + Terminated; }
        }

        /// <summary>
        /// A script whose method CallMethod calls and whose fields TestField reads.
        /// </summary>
        public class Gauge : MonoBehaviour
        {
            public int Calls;
            public bool Ready = true;
            public bool Idle;
            public int Count = 1;

            private void Tick() { Calls++; }
        }

        /// <summary>
        /// A graph on a new object: nodes of those names, the first the start node, with an edge
        /// from it to each other node on the event "To" + that node's name.
        /// </summary>
        private static StateMachineGraph Machine(string owner, params string[] names)
        {
            StateMachineGraph graph = new GameObject(owner).AddComponent<StateMachineGraph>();
            foreach (string name in names)
            {
                StateMachineNode node = BaseNode.Create<StateMachineNode>();
                node.name = name;
                graph.AddNode(node);
                graph.StateEvents.Add(StateMachineEvent.Create("To" + name));
            }
            for (int i = 1; i < names.Length; i++)
            {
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
            List<string> entered = new List<string>();
            Object.FindObjectOfType<StateMachineGraph>().NodeEntered += node => entered.Add(node.name);
            host.Run(5);
            Assert.Equal(new[] { "Walk", "Check", "Rest", "Alarm" }, entered);
            Assert.True(GameObject.Find("Alarm").GetComponent<AlarmController>().IsStarted);
        }

        [Fact]
        public void AnEventMovesTheGraphOnlyAlongAnEdgeLeavingTheCurrentNode()
        {
            TestHost.Start();
            StateMachineGraph graph = Machine("Machine", "A", "B", "C");
            Frames(1);
            graph.TriggerEvent("ToB");
            graph.TriggerEvent("ToC");
            Assert.Equal("B", graph.CurrentNode.name);
        }

        [Fact]
        public void LeavingANodeTerminatesItsActionsAndEnteringInitializesTheEnabledOnes()
        {
            TestHost.Start();
            StateMachineGraph graph = Machine("Machine", "A", "B");
            StateMachineNode b = (StateMachineNode)graph.Nodes[1];
            Probe first = Add<Probe>(graph.StartNode, a => { });
            Probe second = Add<Probe>(b, a => { });
            Probe disabled = Add<Probe>(b, a => a.Enabled = false);
            Frames(2);
            Assert.Equal("1/2/0 0/0/0", first.Counts() + " " + second.Counts());
            graph.TriggerEvent("ToB");
            Assert.Equal("1/2/1 1/0/0 0/0/0", first.Counts() + " " + second.Counts() + " " + disabled.Counts());
        }

        [Fact]
        public void VariablesAreSetPerTypeOnTheTargetGraphAndUnsetOnesReadAsDefaults()
        {
            TestHost.Start();
            StateMachineGraph graph = Machine("Machine", "A");
            StateMachineGraph other = Machine("Other", "A");
            Add<SetBool>(graph.StartNode, a => { a.VariableName = "v"; a.Value = true; });
            Add<SetInt>(graph.StartNode, a => { a.VariableName = "v"; a.Value = 3; });
            Add<SetFloat>(graph.StartNode, a => { a.VariableName = "v"; a.Value = 0.5f; });
            Add<SetString>(graph.StartNode, a => { a.target = other.gameObject; a.VariableName = "v"; a.Value = "on"; });
            Frames(1);
            StateMachineVariables v = graph.Variables;
            Assert.Equal(Tuple.Create(true, 3, 0.5f, (string)null), Tuple.Create(v.GetBool("v"), v.GetInt("v"), v.GetFloat("v"), v.GetString("v")));
            Assert.Equal("on", other.Variables.GetString("v"));
            Assert.Equal(Tuple.Create(false, 0, 0f), Tuple.Create(v.GetBool("w"), v.GetInt("w"), v.GetFloat("w")));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ComparesFireTheirSuccessOrFailEvent(bool equal)
        {
            TestHost.Start();
            StateMachineGraph[] graphs = Enumerable.Range(0, 4).Select(i => Machine("Machine" + i, "A", "Yes", "No")).ToArray();
            Add<CompareBool>(graphs[0].StartNode, a => { a.VariableName = "v"; a.Value = true; a.EventOnTrue = "ToYes"; a.EventOnFalse = "ToNo"; });
            graphs[0].Variables.SetBool("v", equal);
            Add<CompareInt>(graphs[1].StartNode, a => { a.VariableName = "v"; a.Value = 3; a.EventOnSucces = "ToYes"; a.EventOnFail = "ToNo"; });
            graphs[1].Variables.SetInt("v", equal ? 3 : 4);
            Add<CompareFloat>(graphs[2].StartNode, a => { a.VariableName = "v"; a.Value = 0.5f; a.EventOnSucces = "ToYes"; a.EventOnFail = "ToNo"; });
            graphs[2].Variables.SetFloat("v", equal ? 0.5f : 0.25f);
            Add<CompareString>(graphs[3].StartNode, a => { a.VariableName = "v"; a.Value = "on"; a.EventOnSucces = "ToYes"; a.EventOnFail = "ToNo"; });
            graphs[3].Variables.SetString("v", equal ? "on" : "On");
            Frames(1);
            string expected = equal ? "Yes" : "No";
            Assert.Equal(new[] { expected, expected, expected, expected }, graphs.Select(g => g.CurrentNode.name));
        }

        [Fact]
        public void MoveTowardsReachesItsTargetKeepingNullAxesThenFiresItsFinishEvent()
        {
            Host host = TestHost.Start();
            StateMachineGraph graph = Machine("Mover", "Go", "There");
            graph.transform.position = new Vector3(0, 2, 5);
            Add<MoveTowards>(graph.StartNode, a => { a.X = 3; a.Y = null; a.Z = null; a.Speed = 6; a.FinishEvent = "ToThere"; });
            host.Run(0.4f);
            Assert.Equal("Go", graph.CurrentNode.name);
            Assert.InRange(graph.transform.position.x, 2.2f, 2.6f);
            host.Run(0.2f);
            Assert.Equal("There", graph.CurrentNode.name);
            Assert.Equal(new Vector3(3, 2, 5), graph.transform.position);
        }

        [Fact]
        public void WaitFinishesAndFireEventFiresOnceTheirTimeHasPassed()
        {
            Host host = TestHost.Start();
            StateMachineGraph graph = Machine("Machine", "A", "B");
            Wait wait = Add<Wait>(graph.StartNode, a => a.WaitTime = 0.3f);
            Add<FireEvent>(graph.StartNode, a => { a.EventName = "ToB"; a.delay = 0.5f; });
            host.Run(0.2f);
            Assert.Equal("A False", graph.CurrentNode.name + " " + wait.IsFinished);
            host.Run(0.2f);
            Assert.Equal("A True", graph.CurrentNode.name + " " + wait.IsFinished);
            host.Run(0.2f);
            Assert.Equal("B", graph.CurrentNode.name);
        }

        [Fact]
        public void SetPositionAndSetScaleKeepANullAxisThroughTheirSavedForm()
        {
            TestHost.Start();
            StateMachineGraph graph = Machine("Machine", "A");
            graph.transform.position = new Vector3(1, 2, 3);
            graph.transform.localScale = new Vector3(2, 2, 2);
            Add<SetPosition>(graph.StartNode, a => { a.X = null; a.Y = 5; });
            Add<SetScale>(graph.StartNode, a => { a.X = 3; a.Y = null; a.Z = 4; });
            Frames(1);
            Assert.Equal(new Vector3(1, 5, 0), graph.transform.position);
            Assert.Equal(new Vector3(3, 2, 4), graph.transform.localScale);
        }

        [Fact]
        public void ComponentActionsActOnTheirTargetOrTheGraphsObject()
        {
            TestHost.Start();
            StateMachineGraph graph = Machine("Machine", "A");
            StateMachineNode node = graph.StartNode;
            BoxCollider2D box = graph.gameObject.AddComponent<BoxCollider2D>();
            Rigidbody2D body = graph.gameObject.AddComponent<Rigidbody2D>();
            GameObject sign = new GameObject("Sign");
            SpriteRenderer renderer = sign.AddComponent<SpriteRenderer>();
            SkeletonAnimation skeleton = sign.AddComponent<SkeletonAnimation>();
            AudioSource audio = sign.AddComponent<AudioSource>();
            GameObject prefab = Engine.BuildAsset(() => new GameObject("Crate"));
            Add<SetRendererState>(node, a => a.target = sign);
            Add<ColliderState>(node, a => { });
            Add<RigidBody>(node, a => { a.isKinematic = true; a.gravity = 0.5f; });
            Add<SetSpineSkin>(node, a => { a.Receiver = sign; a.SkinName = "red"; });
            Add<SetSpineAttachment>(node, a => { a.Receiver = sign; a.SlotName = "hat"; a.AttachmentName = "cap"; });
            Add<StartSpineAnimation>(node, a => { a.Receiver = sign; a.AnimationName = "run"; a.loop = true; a.timeScale = 2; });
            Add<PlayAudioSource>(node, a => { a.audioSource = audio; a.StartTime = 0.5f; a.Loop = false; });
            Add<InstantiateObject>(node, a => { a.ObjectToInstantiate = prefab; a.Position = new Vector3(1, 2, 0); });
            Frames(3);
            Assert.False(renderer.enabled);
            Assert.False(box.enabled);
            Assert.Equal(Tuple.Create(true, 0.5f), Tuple.Create(body.isKinematic, body.gravityScale));
            Assert.Equal("red cap", skeleton.skeleton.Skin.Name + " " + skeleton.skeleton.GetAttachment("hat"));
            Assert.Equal(Tuple.Create("run", true, 2f), Tuple.Create(skeleton.AnimationName, skeleton.state.GetCurrent(0).Loop, skeleton.state.TimeScale));
            Assert.Equal(Tuple.Create(true, 0.5f, false), Tuple.Create(audio.isPlaying, audio.time, audio.loop));
            GameObject crate = Assert.Single(Object.FindObjectsOfType<GameObject>(), g => g.name == "Crate(Clone)");
            Assert.Equal(new Vector3(1, 2, 0), crate.transform.position);
        }

        [Fact]
        public void CallMethodCallsOnceOrEveryFrame()
        {
            TestHost.Start();
            StateMachineGraph graph = Machine("Machine", "A");
            Gauge once = graph.gameObject.AddComponent<Gauge>();
            Gauge every = new GameObject("Every").AddComponent<Gauge>();
            Add<CallMethod>(graph.StartNode, a => { a.MonoBehaviour = once; a.MethodName = "Tick"; });
            Add<CallMethod>(graph.StartNode, a => { a.MonoBehaviour = every; a.MethodName = "Tick"; a.EveryFrame = true; });
            Frames(5);
            Assert.Equal("1 5", once.Calls + " " + every.Calls);
        }

        [Theory]
        [InlineData("Ready", "Yes")]
        [InlineData("Idle", "No")]
        [InlineData("Count", "No")]
        public void TestFieldFiresItsTrueEventOnlyForATrueBoolField(string field, string node)
        {
            TestHost.Start();
            StateMachineGraph graph = Machine("Machine", "A", "Yes", "No");
            Gauge gauge = graph.gameObject.AddComponent<Gauge>();
            Add<TestField>(graph.StartNode, a => { a.MonoBehaviour = gauge; a.FieldName = field; a.EventOnTrue = "ToYes"; a.EventOnFalse = "ToNo"; });
            Frames(1);
            Assert.Equal(node, graph.CurrentNode.name);
        }

        [Fact]
        public void FollowMouseMovesTheGraphsObjectToTheMouseEveryFrame()
        {
            Host host = TestHost.Start();
            StateMachineGraph graph = Machine("Cursor", "A");
            graph.transform.position = new Vector3(0, 0, 4);
            Add<FollowMouse>(graph.StartNode, a => { });
            host.Execute("move 2 -1");
            Assert.Equal(new Vector3(2, -1, 4), graph.transform.position);
            host.Execute("move -3 1");
            Assert.Equal(new Vector3(-3, 1, 4), graph.transform.position);
        }

        [Fact]
        public void EdgesToSelfOrIntoAnotherGraphAndUnknownActionNamesAreRefused()
        {
            TestHost.Start();
            StateMachineGraph one = Machine("One", "A", "B");
            StateMachineGraph two = Machine("Two", "C");
            BaseNode a = one.StartNode;
            Assert.Null(a.AddNeighbour<StateMachineEdge>(a));
            Assert.Null(a.AddNeighbour<StateMachineEdge>(two.StartNode));
            Assert.Single(a.Edges);
            Assert.False(two.AddNode(a));
            Assert.Null(StateMachineAction.Create("NoSuchAction", one.StartNode));
            Assert.IsType<Wait>(StateMachineAction.Create("Wait", one.StartNode));
        }
    }
}
