/*
 * Declares a parameterless callback type raised when a lift plan is created.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace TelteTia.LiftPlan
{
    public delegate void PlanningCreated();
}
