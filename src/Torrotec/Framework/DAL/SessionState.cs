/*
 * Lists session stages in order: begin, running, end.
 */
using System.Xml.Serialization;

namespace Torrotec.Framework.DAL
{
    public enum SessionState
    {
        Begin,
        Running,
        End
    }
}
