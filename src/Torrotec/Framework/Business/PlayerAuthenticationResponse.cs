/*
 * Declares a callback type for a login reply, carrying the result and the player.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace Torrotec.Framework.Business
{
    public delegate void PlayerAuthenticationResponse(PlayerAuthenticationResult result, Player player);
}
