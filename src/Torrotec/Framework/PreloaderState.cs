/*
 * Lists preloader states: idle, loading, loaded, waiting for activation.
 */
using System.Xml.Serialization;

namespace Torrotec.Framework
{
    public enum PreloaderState
    {
        Idle,
        Loading,
        Loaded,
        WaitingForActivation
    }
}
