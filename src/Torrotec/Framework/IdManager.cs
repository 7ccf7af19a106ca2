namespace Torrotec.Framework
{
    /// <summary>
    /// Hands out ids for graphs, nodes, edges and events; the first is 1, so -1 never comes out.
    /// </summary>
    public class IdManager
    {
        private int lastId;

        public int GetUniqueId()
        {
            lastId++;
            return lastId;
        }
    }
}
