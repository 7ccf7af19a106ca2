/*
 * Distinguishes a local login session from a remote login session.
 */
namespace Torrotec.Framework
{
    public enum PlayerSessionType
    {
        LocalLogin,
        RemoteLogin
    }
}
