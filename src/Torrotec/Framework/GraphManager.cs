using System.Collections.Generic;

namespace Torrotec.Framework
{
    /// <summary>
    /// Finds the live graphs by id; a graph registers itself on Awake and leaves on destroy.
    /// </summary>
    public class GraphManager
    {
        private Dictionary<int, Graph> graphs = new Dictionary<int, Graph>();

        public void Register(Graph graph)
        {
            graphs[graph.Id] = graph;
        }

        public void Unregister(Graph graph)
        {
            graphs.Remove(graph.Id);
        }

        /// <summary>
        /// Null when no graph has the id.
        /// </summary>
        public Graph Find(int id)
        {
            Graph graph;
            graphs.TryGetValue(id, out graph);
            return graph;
        }
    }
}
