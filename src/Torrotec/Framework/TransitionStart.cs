/*
 * Declares a parameterless callback type raised when a transition starts.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace Torrotec.Framework
{
    public delegate void TransitionStart();
}
