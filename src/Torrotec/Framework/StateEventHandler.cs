/*
 * Declares a callback type for state events, keyed by an integer event id.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace Torrotec.Framework
{
    public delegate void StateEventHandler(int EventId);
}
