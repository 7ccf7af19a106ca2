/*
 * Lists play modes: none, play, pause and replay.
 */
using System.Xml.Serialization;

namespace Torrotec.Framework
{
    public enum PlayMode
    {
        None,
        Play,
        Pause,
        Replay
    }
}
