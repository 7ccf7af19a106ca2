using Spine.Unity;
using Torrotec.Framework;
using Torrotec.Framework.StateMachine.Actions;
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// A robot's state machine: it walks to the alarm, sets and checks a variable, rests, then
        /// starts the alarm; each node it enters is logged as "state: name".
        /// </summary>
        private static void StateMachine()
        {
            GameObject robot = Obj("Robot", -6, -2);
            robot.AddComponent<SkeletonAnimation>();
            StateMachineGraph graph = robot.AddComponent<StateMachineGraph>();
            GameObject alarmObject = Obj("Alarm", 6, 3);
            alarmObject.AddComponent<SkeletonAnimation>();
            AlarmController alarm = alarmObject.AddComponent<AlarmController>();
            alarm.alarmSoundWHOOPWHOOP = Audio(alarmObject);

            StateMachineNode walk = StateNode(graph, "Walk");
            StateMachineNode check = StateNode(graph, "Check");
            StateMachineNode rest = StateNode(graph, "Rest");
            StateMachineNode alarmOn = StateNode(graph, "Alarm");
            foreach (string name in new[] { "Arrived", "Yes", "No", "Rested" })
            {
                graph.StateEvents.Add(StateMachineEvent.Create(name));
            }
            walk.AddNeighbour<StateMachineEdge>(check).SetEvent("Arrived");
            check.AddNeighbour<StateMachineEdge>(rest).SetEvent("Yes");
            check.AddNeighbour<StateMachineEdge>(walk).SetEvent("No");
            rest.AddNeighbour<StateMachineEdge>(alarmOn).SetEvent("Rested");

            StartSpineAnimation walking = StateMachineAction.Create<StartSpineAnimation>(walk);
            walking.AnimationName = "walk";
            walking.loop = true;
            walk.AddAction(walking);
            MoveTowards move = StateMachineAction.Create<MoveTowards>(walk);
            move.X = 6;
            move.Y = null;
            move.Z = null;
            move.Speed = 4;
            move.FinishEvent = "Arrived";
            walk.AddAction(move);

            SetBool arrived = StateMachineAction.Create<SetBool>(check);
            arrived.VariableName = "arrived";
            arrived.Value = true;
            check.AddAction(arrived);
            CompareBool compare = StateMachineAction.Create<CompareBool>(check);
            compare.VariableName = "arrived";
            compare.Value = true;
            compare.EventOnTrue = "Yes";
            compare.EventOnFalse = "No";
            check.AddAction(compare);

            StartSpineAnimation idle = StateMachineAction.Create<StartSpineAnimation>(rest);
            idle.AnimationName = "idle";
            idle.loop = true;
            rest.AddAction(idle);
            FireEvent rested = StateMachineAction.Create<FireEvent>(rest);
            rested.EventName = "Rested";
            rested.delay = 1;
            rest.AddAction(rested);

            CallMethod startAlarm = StateMachineAction.Create<CallMethod>(alarmOn);
            startAlarm.MonoBehaviour = alarm;
            startAlarm.MethodName = "StartAlarm";
            alarmOn.AddAction(startAlarm);

            graph.StartNode = walk;
            robot.AddComponent<StateLogger>();
        }

        private static StateMachineNode StateNode(StateMachineGraph graph, string name)
        {
            StateMachineNode node = BaseNode.Create<StateMachineNode>();
            node.name = name;
            graph.AddNode(node);
            return node;
        }
    }
}
