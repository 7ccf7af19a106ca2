/*
 * Selects whether times are given in local time or UTC.
 */
using System.Xml.Serialization;

namespace Torrotec.Framework
{
    public enum TimeFormat
    {
        Local,
        UTC
    }
}
