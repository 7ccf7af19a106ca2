/*
 * Base class for state actions: a ScriptableObject tied to one StateMachineNode. Through that node
 * it reaches the graph's GameObject and StateMachineGraph. Subclasses override Execute and set
 * IsFinished when done, and Reset clears it. The node link is not serialized, so Serialize stores
 * the node's id. Deserialize then finds the node again in the graph before calling the subclass's
 * ActionDeserialize hook. Create builds an instance by type or by class name and records the node
 * id.
 */
using UnityEngine;
using System;

namespace Torrotec.Framework
{
	[Serializable]
	public class StateMachineAction : ScriptableObject
	{
		[SerializeField]
		private int id;
		/// <summary>
		/// -1 means no node id has been recorded yet.
		/// </summary>
		[SerializeField]
		private int nodeId = -1;
        [SerializeField]
		private bool isInitialized;
        /// <summary>
        /// Not saved, so a loaded action starts unfinished.
        /// </summary>
        [NonSerialized]
		private bool isFinished;
        /// <summary>
        /// Set only by Deserialize; until then Node, gameObject and stateMachine return null.
        /// </summary>
        [NonSerialized]
        private StateMachineNode node;

		[SerializeField]
		private bool enabled = true;
		[SerializeField]
		private bool showFoldOut = true;

		/// <summary>
		/// Only logs a warning while the node link is unset, e.g. before Deserialize has run.
		/// </summary>
		[ContextMenu("Delete")]
		internal void Delete() {
			if (Node == null) {
                Debug.LogWarning ("Cannot remove Action:: Node not set");
                return;
            }

            Node.DeleteAction(this);
        }

        public int Id
        {
            get
            {
                return id;
            }
        }

        public bool IsFinished
        {
            get
            {
                return isFinished;
            }
            internal set
            {
                isFinished = value;               
            }
        }

		public StateMachineNode Node
		{
			get
			{
				return node;
			}
		}

        public bool ShowFoldOut
        {
            get
            {
                return showFoldOut;
            }
            set
            {
                showFoldOut = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }

            set
            {
                enabled = value;
            }
        }

        /// <summary>
        /// Null while the node or its graph is unset, so actions that fall back to it get null
        /// then.
        /// </summary>
        public GameObject gameObject
        {
            get
            {
                if (node != null && node.graph != null)
                {
                    return node.graph.gameObject;
                }
                return null;
            }
        }

        public StateMachineGraph stateMachine
        {
            get
            {
                if (node != null && node.graph != null)
                {
                    return node.graph as StateMachineGraph;
                }
                return null;
            }
        }

        public void Reset()
        {
            IsFinished = false;
        }

		public virtual void Initialize()
		{
		}

		public virtual void Execute()
		{

		}

        public virtual void Terminate(){}

		internal virtual void ActionSerialize()
		{
		}

		internal virtual void ActionDeserialize()
		{
		}

		private void Init(int _nodeId)
		{
			// Nothing here sets isInitialized, so every Init call writes the node id.
			if (!isInitialized) {
                nodeId = _nodeId;
			}
		}

		#region create methods

        /// <summary>
        /// Copies the live node's id into nodeId before the subclass hook packs its own fields.
        /// With no node, the last recorded id is kept.
        /// </summary>
        public void Serialize()
        {   
            if (node != null)
            {
                nodeId = node.Id;
            }
            ActionSerialize();
        }

        public void Deserialize(StateMachineGraph graph)
        {
            // Takes the first node whose Id equals nodeId; when none matches, node becomes null
            // and the action has no owner.
            node = graph.Nodes.Find(n => n.Id == nodeId) as StateMachineNode;
            ActionDeserialize();
        }

		public static T Create<T>(StateMachineNode node) where T : StateMachineAction
		{
			// Only the node id is recorded here; the node reference itself stays null until
			// Deserialize.
			T action = ScriptableObject.CreateInstance<T> ();
            action.Init(node.Id);
            return action;
		}

        public static StateMachineAction Create(string actionName, StateMachineNode node)
        {
            // The name is a class name resolved by Unity. An unknown name, or a type that is not a
            // StateMachineAction, gives null and a warning.
            StateMachineAction action = ScriptableObject.CreateInstance(actionName) as StateMachineAction;
            if (action != null)
            {
                action.Init(node.Id);
                return action;
            }
            else
            {
                Debug.LogWarning("action with action name" + actionName + " not found");
                return null;
            }
        }

		#endregion
	}
}
