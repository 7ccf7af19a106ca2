using UnityEngine;

namespace Torrotec.Framework.ErrorHandling
{
    /// <summary>
    /// The application's crash reporter; the reporting service is not part of this build, so it
    /// only holds its place in the object graph.
    /// </summary>
    public class CrashReportingWrapper : MonoBehaviour
    {
    }
}
