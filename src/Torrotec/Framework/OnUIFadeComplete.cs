/*
 * Declares a parameterless callback type raised when a UI fade completes.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace Torrotec.Framework
{
    public delegate void OnUIFadeComplete();
}
