/*
 * Lists sync service states: idle, timed out, sending or receiving.
 */
using System.Xml.Serialization;

namespace Torrotec.TheWhiteBox
{
    public enum SynchronisationServiceState
    {
        Idle,
        TimedOut,
        Sending,
        Receiving
    }
}
