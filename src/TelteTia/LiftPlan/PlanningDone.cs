/*
 * Declares a parameterless callback type raised when lift planning is done.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace TelteTia.LiftPlan
{
    public delegate void PlanningDone();
}
