/*
 * Declares a parameterless callback type raised when a timeout starts.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace Torrotec.TheWhiteBox
{
    public delegate void TimeOutStarted();
}
