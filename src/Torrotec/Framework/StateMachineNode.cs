using System;
using System.Collections.Generic;
using UnityEngine;

namespace Torrotec.Framework
{
    /// <summary>
    /// A state: its actions start when the graph enters it and run every frame until finished.
    /// </summary>
    [Serializable]
    public class StateMachineNode : BaseNode
    {
        [SerializeField]
        private List<StateMachineAction> actions = new List<StateMachineAction>();

        /// <summary>
        /// Adds an action made by StateMachineAction.Create for this node, which must be in a graph
        /// already; a save/load round trip of the action attaches it to this node.
        /// </summary>
        public void AddAction(StateMachineAction action)
        {
            actions.Add(action);
            action.Serialize();
            action.Deserialize(graph as StateMachineGraph);
        }

        public void DeleteAction(StateMachineAction action)
        {
            actions.Remove(action);
            DestroyImmediate(action);
        }

        /// <summary>
        /// Resets and initializes the enabled actions.
        /// </summary>
        internal void Enter()
        {
            foreach (StateMachineAction action in actions)
            {
                if (action.Enabled)
                {
                    action.Reset();
                    action.Initialize();
                }
            }
        }

        /// <summary>
        /// Terminates the enabled actions.
        /// </summary>
        internal void Exit()
        {
            foreach (StateMachineAction action in actions)
            {
                if (action.Enabled)
                {
                    action.Terminate();
                }
            }
        }

        /// <summary>
        /// Executes the enabled, unfinished actions; stops once an action moved the graph away.
        /// </summary>
        internal override void NodeUpdate()
        {
            StateMachineGraph stateMachine = graph as StateMachineGraph;
            foreach (StateMachineAction action in actions)
            {
                if (stateMachine.CurrentNode != this)
                {
                    return;
                }
                if (action.Enabled && !action.IsFinished)
                {
                    action.Execute();
                }
            }
        }
    }
}
