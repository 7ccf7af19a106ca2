using System.Collections.Generic;
using UnityEngine;

namespace Torrotec.Framework
{
    /// <summary>
    /// Runs a state machine: enters the start node on Start, updates the current node every frame,
    /// and follows the current node's edge whose event fires.
    /// </summary>
    public class StateMachineGraph : Graph
    {
        [SerializeField]
        private List<StateMachineEvent> stateEvents = new List<StateMachineEvent>();
        [SerializeField]
        private StateMachineVariables variables = new StateMachineVariables();
        [SerializeField]
        private StateMachineNode startNode;

        private StateMachineNode currentNode;

        public List<StateMachineEvent> StateEvents { get { return stateEvents; } }

        public StateMachineVariables Variables { get { return variables; } }

        public StateMachineNode StartNode
        {
            get { return startNode; }
            set { startNode = value; }
        }

        public StateMachineNode CurrentNode { get { return currentNode; } }

        /// <summary>
        /// Fires the first event of that name; an unknown name does nothing.
        /// </summary>
        public void TriggerEvent(string name)
        {
            StateMachineEvent stateEvent = stateEvents.Find(se => se.EventName == name);
            if (stateEvent != null)
            {
                stateEvent.Fire();
            }
        }

        /// <summary>
        /// Listens to the events (their subscribers are not saved) and enters the start node.
        /// </summary>
        private void Start()
        {
            foreach (StateMachineEvent stateEvent in stateEvents)
            {
                stateEvent.StateEvent += OnStateEvent;
            }
            if (startNode != null)
            {
                EnterNode(startNode);
            }
        }

        private void Update()
        {
            if (currentNode != null)
            {
                currentNode.Update();
            }
        }

        private void OnStateEvent(int eventId)
        {
            if (currentNode == null)
            {
                return;
            }
            foreach (BaseEdge edge in currentNode.Edges)
            {
                StateMachineEvent stateEvent = ((StateMachineEdge)edge).GetEvent();
                if (stateEvent != null && stateEvent.Id == eventId)
                {
                    EnterNode((StateMachineNode)edge.To);
                    return;
                }
            }
        }

        private void EnterNode(StateMachineNode node)
        {
            if (currentNode != null)
            {
                currentNode.Exit();
            }
            currentNode = node;
            node.Enter();
        }
    }
}
