using System.Collections.Generic;
using UnityEngine;

namespace Torrotec.Framework
{
    /// <summary>
    /// Holds nodes (and through them their edges) under an id that GraphManager finds.
    /// </summary>
    public class Graph : MonoBehaviour
    {
        [SerializeField]
        private int id = -1;

        [SerializeField]
        private List<BaseNode> nodes = new List<BaseNode>();

        public int Id { get { return id; } }

        public List<BaseNode> Nodes { get { return nodes; } }

        protected virtual void Awake()
        {
            Register();
        }

        protected virtual void OnDestroy()
        {
            ObjectManager<GraphManager>.Instance.Unregister(this);
        }

        /// <summary>
        /// Assigns the node to this graph and adds it; false, node not added, if it has a graph already.
        /// </summary>
        public bool AddNode(BaseNode node)
        {
            Register();
            if (!node.AssignToGraph(Id))
            {
                return false;
            }
            nodes.Add(node);
            return true;
        }

        /// <summary>
        /// Takes an id on first call and registers with GraphManager; run by Awake and by AddNode,
        /// since a scene being built gets nodes before it wakes.
        /// </summary>
        private void Register()
        {
            if (id == -1)
            {
                id = ObjectManager<IdManager>.Instance.GetUniqueId();
            }
            ObjectManager<GraphManager>.Instance.Register(this);
        }

        public BaseNode FindNodeById(int nodeId)
        {
            return nodes.Find(n => n.Id == nodeId);
        }

        /// <summary>
        /// Searches the edges leaving the graph's nodes.
        /// </summary>
        public BaseEdge FindEdgeById(int edgeId)
        {
            foreach (BaseNode node in nodes)
            {
                BaseEdge edge = node.Edges.Find(e => e.Id == edgeId);
                if (edge != null)
                {
                    return edge;
                }
            }
            return null;
        }
    }
}
