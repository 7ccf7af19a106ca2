using UnityEngine;
using System.Collections.Generic;


namespace Torrotec.Framework
{
    /// <summary>
    /// Abstract base type for all nodes. Note : Read Remarks.
    /// </summary>
    /// <remarks>
    /// <para>
    /// When creating new types of nodes, do not inherit this class directly. Use the <see cref="Node"/> type. But, you may  
    /// override ALL the methods here.
    /// </para>
    /// 
    /// <para>
    /// Note that this is a ScriptableObject instead of a MonoBehaviour and can be used in the editor. However, it is much
    /// easier to use the methods provided here / virtual methods to work with this. 
    /// </para>
    /// </remarks>
    [System.Serializable]
    public class BaseNode : ScriptableObject
    {


        /* ----------------------- PERSISTENT ---------------------------*/

        /// <summary>
        /// GraphId of graph added to 
        /// </summary>
        [SerializeField]
        internal int graphId = -1;

        /// <summary>
        /// Unique id of the instance of this node
        /// </summary>
        [SerializeField]
        private int id;

        /// <summary>
        /// Has the node been initialized
        /// </summary>
        [SerializeField]
        internal bool isInitialized;

        /// <summary>
        /// List of ids to the neighbouring nodes of this type. Used to fill up neighbours list.
        /// </summary>
        [SerializeField]
        private List<int> neighbourIds;

        /// <summary>
        /// Ids of edge that belong to this node
        /// </summary>
        [SerializeField]
        private List<int> edgeIds;

        /* ---------------------- NON-PERSISTENT ----------------------- */

        /// <summary>
        /// Reference to the graph that this node is a part of
        /// </summary>
        [System.NonSerialized]
        internal Graph graph;

        /// <summary>
        /// Neighbours of this node
        /// </summary>
        [System.NonSerialized]
        private List<BaseNode> neighbours;

        /// <summary>
        /// These are the outgoing edges created by AddNeighbour. Each one is paired with an entry
        /// in neighbours and is mirrored by edgeIds.
        /// </summary>
        [System.NonSerialized]
        private List<BaseEdge> edges;

        /* ----------------- PROPERTIES ------------------ */

        /// <summary>
        /// GraphId of graph added to 
        /// </summary>
        public int GraphId { get { return graphId; } }

        /// <summary>
        /// Id of this specific node instance
        /// </summary>
        public int Id { get { return id; } }

        /// <summary>
        /// Nodes most-directly connected
        /// </summary>
        public List<BaseNode> Neighbours { get { return neighbours; } }

        /// <summary>
        /// Edges most directly connected
        /// </summary>
        public List<BaseEdge> Edges { get { return edges; } }

        /// <summary>
        /// Assigns node to graph
        /// </summary>
        /// <param name="_graphId"></param>
        public bool AssignToGraph(int _graphId)
        {
            // Assignment is one-way. A node whose graphId is not -1 is refused, and nothing here
            // resets it to -1.
            if (GraphId != -1)
            {
                Debug.LogWarning("Cannot assign node to graph. Node already assigned to another graph");
                return false;
            }

            // The graph is looked up before graphId is written, so a failed lookup leaves the node
            // unassigned.
            graph = ObjectManager<GraphManager>.Instance.Find(_graphId);

            if (graph == null)
            {
                Debug.LogWarning("Graph with specified graphid not found in manager");
                return false;
            }

            graphId = _graphId;

            return true;
        }

        /// <summary>
        /// Should be called by owning graph
        /// </summary>
        public void Update()
        {
            NodeUpdate();
        }

        /// <summary>
        /// Connects the given node as a neighbour through a new edge
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="to"></param>
        /// <returns></returns>
        public T AddNeighbour<T>(BaseNode to) where T : BaseEdge
        {

            // The node must have been made with Create, because only Initialize allocates the
            // neighbour and edge lists.
            if (to == null)
            {
                Debug.LogWarning("To node is null");
                return null;
            }

            if (to == this)
            {
                Debug.LogWarning("Cannot connect to Self");
                return null;
            }


            // This allows at most one edge from this node to a given node. An edge back from that
            // node to this one is still allowed, because only this node's own list is checked.
            if (neighbours.Contains(to))
            {
                Debug.LogWarning("Connection already exists");
                return null;
            }

            // This is null when the two nodes have different graph ids. In that case nothing is
            // recorded in either list.
            T newEdge = BaseEdge.Create<T>(this, to);

            if (newEdge != null)
            {
                edges.Add(newEdge);
                edgeIds.Add(newEdge.Id);

                neighbours.Add(to);
                neighbourIds.Add(to.id);
            }

            return newEdge;
        }

        public void RemoveNeighbour(BaseNode to)
        {
            if (to == null)
            {
                Debug.LogWarning("To node is null");
                return;
            }

            if (!neighbours.Contains(to))
            {
                Debug.LogWarning("Connection doesnt exist in neighbours");
                return;
            }

            // The edge is matched by live references, so this only finds it after From and To are
            // set, either by creation or by a Deserialize that found the graph.
            BaseEdge edge = edges.Find(e => e.From == this && e.To == to);

            if (edge == null)
            {
                Debug.LogWarning("Connection doesnt exist in edges");
                return;
            }

            // Both the reference lists and the id lists are updated so that they stay in step
            // before the edge is destroyed.
            neighbours.Remove(to);
            neighbourIds.Remove(to.id);

            edges.Remove(edge);
            edgeIds.Remove(edge.Id);

            // The edge is destroyed at once, so any other holder of it is left with a destroyed
            // object.
            DestroyImmediate(edge);
        }

        /// <summary>
        /// Initializes the node
        /// </summary>
        internal virtual void NodeInitialize() { }

        /// <summary>
        /// Called when node is updated. Used to for custom update code. For non-centralized custom code, please write
        /// your own MonoBehaviour that takes a reference to this node instance
        /// </summary>
        internal virtual void NodeUpdate() { }

        /// <summary>
        /// Called when serializing the type. 
        /// </summary>
        internal virtual void NodeSerialize() { }

        /// <summary>
        /// Called when deserializing the type. 
        /// </summary>
        internal virtual void NodeDeserialize() { }

        /// <summary>
        /// This runs once per instance, guarded by the serialized flag, so a loaded asset keeps its
        /// id and lists instead of getting new ones.
        /// </summary>
        private void Initialize()
        {
            if (!isInitialized)
            {
                this.neighbourIds = new List<int>();
                this.neighbours = new List<BaseNode>();

                this.edgeIds = new List<int>();
                this.edges = new List<BaseEdge>();

                this.id = ObjectManager<IdManager>.Instance.GetUniqueId();

                NodeInitialize();

                isInitialized = true;
            }
        }

        /// <summary>
        /// Serialize the node
        /// </summary>
        public void Serialize()
        {
            // A missing graph only logs a warning, and the stored graphId is kept.
            if (graph != null)
            {
                graphId = graph.Id;
            }
            else
            {
                Debug.LogWarning("Graph not found while Serializng " + graphId);
            }

            // The id lists are rebuilt from the live references, so after loading those references
            // decide what gets saved; while they are unset (no graph found) the ids are kept.
            if (neighbours != null)
            {
                neighbourIds.Clear();
                foreach (var neighbour in neighbours)
                {
                    neighbourIds.Add(neighbour.Id);
                }
            }

            if (edges != null)
            {
                edgeIds.Clear();
                foreach (var edge in edges)
                {
                    edgeIds.Add(edge.Id);
                }
            }

            NodeSerialize();
        }

        /// <summary>
        /// Deserialize the node
        /// </summary>
        public void Deserialize()
        {
            // The graph must be registered, with its nodes and edges findable by id. If it is not
            // found, neighbours and edges remain unset after loading, because they are not
            // serialized.
            this.graph = ObjectManager<GraphManager>.Instance.Find(GraphId);

            if (graph != null)
            {
                neighbours = new List<BaseNode>();
                edges = new List<BaseEdge>();

                // Ids that cannot be resolved are skipped, not removed, so the id lists can hold
                // more entries than the live lists until the next Serialize.
                foreach (var neighbourId in neighbourIds)
                {
                    var neighbour = graph.FindNodeById(neighbourId);
                    if (neighbour != null)
                    {
                        neighbours.Add(neighbour);
                    }
                }

                foreach (var edgeId in edgeIds)
                {
                    var edge = graph.FindEdgeById(edgeId);
                    if (edge != null)
                    {
                        edges.Add(edge);
                    }
                }

            }
            else
            {
                Debug.LogWarning("Graph not found while deserializing");
            }

            NodeDeserialize();
        }

        /// <summary>
        /// Create a new instance of the object -- this with generic types should be used for creating node types.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T Create<T>() where T : BaseNode
        {
            // CreateInstance is used because nodes are ScriptableObjects. The new node starts with
            // graphId -1 and needs AssignToGraph before its edges can find a graph.
            T newNode = ScriptableObject.CreateInstance<T>();
            newNode.Initialize();
            return newNode;
        }
    }
}
