using System;

namespace Torrotec.Framework.Threading
{
    /// <summary>
    /// Arguments of a background work item.
    /// </summary>
    public class DoWorkEventArgs : EventArgs
    {
    }
}
