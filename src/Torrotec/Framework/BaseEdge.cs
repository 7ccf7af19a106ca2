using UnityEngine;

namespace Torrotec.Framework
{
    /// <summary>
    /// Abstract base type for all edges. Note : Read Remarks.
    /// </summary>
    /// <remarks>
    /// <para>
    /// When creating new types of edges, do not inherit this class directly. Use the <see cref="Edge"/> type. But, you may  
    /// override ALL the methods here.
    /// </para>
    /// 
    /// <para>
    /// Note that this is a ScriptableObject instead of a MonoBehaviour and can be used in the editor. However, it is much
    /// easier to use the methods provided here / virtual methods to work with this. 
    /// </para>
    /// </remarks>
    [System.Serializable]
    public class BaseEdge : ScriptableObject
    {
        /* ----------------------- PERSISTENT ---------------------------*/

        /// <summary>
        /// Graph id of the edge
        /// </summary>
        [SerializeField]
        internal int graphId = -1;

        /// <summary>
        /// Unique id of the instance of this edge
        /// </summary>
        [SerializeField]
        private int id;

        /// <summary>
        /// Has the edge been initialized
        /// </summary>
        [SerializeField]
        internal bool isInitialized;

        /// <summary>
        /// Id of the origin point of the edge
        /// </summary>
        [SerializeField]
        private int fromId;

        /// <summary>
        /// Id of the destination of the edge
        /// </summary>
        [SerializeField]
        private int toId;

        /* ---------------------- NON-PERSISTENT ----------------------- */

        /// <summary>
        /// Reference to the origin of the edge
        /// </summary>
        [System.NonSerialized]
        private BaseNode from;

        /// <summary>
        /// Reference to the destination of the edge
        /// </summary>
        [System.NonSerialized]
        private BaseNode to;

        /// <summary>
        /// Reference to the graph 
        /// </summary>
        [System.NonSerialized]
        internal Graph graph;

        /* ----------------- PROPERTIES ------------------ */

        /// <summary>
        /// GraphId of graph added to 
        /// </summary>
        public int GraphId { get { return graphId; } }

        /// <summary>
        /// Id of this specific edge instance
        /// </summary>
        public int Id { get { return id; } }

        /// <summary>
        /// Node of origin
        /// </summary>
        public BaseNode From { get { return from; } }

        /// <summary>
        /// Node of destination
        /// </summary>
        public BaseNode To { get { return to; } }

        /// <summary>
        /// Should be called by owning graph
        /// </summary>
        public void Update()
        {
            EdgeUpdate();
        }

        /// <summary>
        /// Initializes edge
        /// </summary>
        internal virtual void EdgeInitialize() { }

        /// <summary>
        /// Called when edge is updated. Used to for custom update code. For non-centralized custom code, please write
        /// your own MonoBehaviour that takes a reference to this edge instance
        /// </summary>
        internal virtual void EdgeUpdate() { }

        /// <summary>
        /// Called when serializing the type. 
        /// </summary>
        internal virtual void EdgeSerialize() { }

        /// <summary>
        /// Called when deserializing the type. 
        /// </summary>
        internal virtual void EdgeDeserialize() { }


        /// <summary>
        /// This runs once per instance. Create has already rejected null endpoints and endpoints
        /// with different graph ids, so taking graphId from _from also covers _to.
        /// </summary>
        private void Initialize(BaseNode _from, BaseNode _to)
        {
            if (!isInitialized)
            {
                this.graphId = _from.graphId;
                this.graph = ObjectManager<GraphManager>.Instance.Find(GraphId);
                this.id = ObjectManager<IdManager>.Instance.GetUniqueId();

                this.from = _from;
                this.fromId = _from.Id;

                this.to = _to;
                this.toId = _to.Id;

                // This is called after the endpoints and ids are set, so overrides can read From,
                // To and Id.
                EdgeInitialize();

                isInitialized = true;

            }
        }

        /// <summary>
        /// Serialize the edge
        /// </summary>
        public void Serialize()
        {
            // Stored ids are refreshed from live references only when those references exist.
            // Otherwise the previously stored ids are kept.
            if (graph != null)
            {
                graphId = graph.Id;
            }

            if (from != null)
            {
                fromId = from.Id;
            }

            if (to != null)
            {
                toId = to.Id;
            }

            EdgeSerialize();
        }

        /// <summary>
        /// Deserialize the edge
        /// </summary>
        public void Deserialize()
        {
            // The owning graph must already be registered, and its nodes findable, before edges
            // are deserialized. If the graph is not found, From and To stay unset, because they
            // are not serialized.
            this.graph = ObjectManager<GraphManager>.Instance.Find(GraphId);

            if (graph != null)
            {
                from = graph.FindNodeById(fromId);
                to = graph.FindNodeById(toId);
            }

            EdgeDeserialize();
        }

        /// <summary>
        /// This returns null, with a warning, on a null endpoint or mismatched graph ids, so
        /// callers must check the result. Two nodes that are both unassigned (graphId -1) pass the
        /// check.
        /// </summary>
        public static T Create<T>(BaseNode from, BaseNode to) where T : BaseEdge
        {
            if (from == null)
            {
                Debug.LogWarning("Cannot create edge:: from is null");
                return null;
            }

            if (to == null)
            {
                Debug.LogWarning("Cannot create edge:: to is null");
                return null;
            }

            if (from.graphId != to.graphId)
            {
                Debug.LogWarning("Cannot create edge if graphids of nodes are dfferent");
                return null;
            }

            T newEdge = ScriptableObject.CreateInstance<T>();
            newEdge.Initialize(from, to);
            return newEdge;
        }


    }
}
