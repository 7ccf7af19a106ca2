/*
 * Lists login outcomes: success or which credential was wrong.
 */
using System.Xml.Serialization;

namespace Torrotec.Framework.Business
{
    public enum PlayerAuthenticationResult
    {
        /// <summary>
        /// The rest each name a single wrong credential: email, username, password, PIN or
        /// organisation id.
        /// </summary>
        Success,
        EmailAddressIncorrect,
        UsernameIncorrect,
        PasswordIncorrect,
        PinIncorrect,
        OrganisationIdIncorrect
    }
}
