/*
 * Declares a callback type for the end of a scenario, carrying its result.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace TelteTia.LiftPlan
{
    public delegate void ScenarioEnded(ScenarioResult result);
}
