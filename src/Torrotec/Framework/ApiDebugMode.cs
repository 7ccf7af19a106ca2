/*
 * Holds the API debug switch as an off/on enum.
 */
using System.Xml.Serialization;

namespace Torrotec.Framework
{
    public enum ApiDebugMode
    {
        off,
        on
    }
}
