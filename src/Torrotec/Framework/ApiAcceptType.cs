/*
 * Lists the accepted API response formats: JSON or XML.
 */
using System.Xml.Serialization;

namespace Torrotec.Framework
{
    public enum ApiAcceptType
    {
        json,
        xml
    }
}
