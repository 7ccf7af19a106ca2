/*
 * Declares a parameterless callback type raised when a scenario starts.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace TelteTia.LiftPlan
{
    public delegate void ScenarioStarted();
}
