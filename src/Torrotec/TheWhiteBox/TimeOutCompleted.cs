/*
 * Declares a parameterless callback type raised when a timeout completes.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace Torrotec.TheWhiteBox
{
    public delegate void TimeOutCompleted();
}
