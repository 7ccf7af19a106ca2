/*
 * Declares a parameterless callback type raised when a transition ends.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace Torrotec.Framework
{
    public delegate void TransitionEnd();
}
