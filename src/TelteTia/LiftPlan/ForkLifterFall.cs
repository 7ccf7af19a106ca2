/*
 * Declares a parameterless callback type raised when the forklifter falls.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace TelteTia.LiftPlan
{
    public delegate void ForkLifterFall();
}
