/*
 * Lists the ways a scenario can end: success, failure or out of time.
 */
using System.Xml.Serialization;

namespace TelteTia.LiftPlan
{
    public enum ScenarioResult
    {
        Success,
        Failed,
        OutOfTime
    }
}
