/*
 * Declares a parameterless callback type raised when the language changes.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace Torrotec.Framework
{
    public delegate void OnLanguageChanged();
}
