/*
 * Declares a parameterless callback type raised when preloading is done.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace Torrotec.Framework
{
    public delegate void PreLoadingDone();
}
