namespace TelteTia
{
    /// <summary>
    /// How a sub-mission ended.
    /// </summary>
    public enum SubMissionResult
    {
        Succeeded,
        Failed
    }
}
