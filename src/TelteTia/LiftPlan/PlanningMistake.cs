/*
 * Declares a parameterless callback type raised on a lift planning mistake.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace TelteTia.LiftPlan
{
    public delegate void PlanningMistake();
}
