namespace Torrotec.Framework
{
    /// <summary>
    /// Raised by a StateMachineGraph each time it enters a node.
    /// </summary>
    public delegate void NodeEntered(StateMachineNode node);
}
