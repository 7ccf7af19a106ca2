using System;

namespace Torrotec.Framework.Threading
{
    /// <summary>
    /// Arguments of a finished background work item.
    /// </summary>
    public class RunWorkerCompletedEventArgs : EventArgs
    {
    }
}
