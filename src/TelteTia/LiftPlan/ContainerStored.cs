namespace TelteTia.LiftPlan
{
    /// <summary>
    /// Raised with the container that was just stored, before it leaves the planning.
    /// </summary>
    public delegate void ContainerStored(Container container);
}
