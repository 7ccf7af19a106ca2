/*
 * Checks framework services resolved from the host's container. It covers the sign-in results for
 * a wrong PIN and for an unknown name, the reuse rules of the object pool, the four headers
 * ApiInformation attaches to a request, and storage of the player's location in the player
 * session. Each test starts its own host on a fresh data folder, so sessions stored by other tests
 * are not visible.
 */
using System.Linq;
using Example;
using TelteTia;
using Torrotec.Framework;
using Torrotec.Framework.Business;
using Torrotec.Framework.DAL;
using Torrotec.Framework.Pooling;
using UnityEngine;
using UnityHTTP;
using Xunit;

namespace Tests
{
    public class ServicesTests
    {
        [Fact]
        public void SignInRefusesAWrongPinAndAnUnknownName()
        {
            AuthenticationService authentication = TestHost.Start().Container.Resolve<AuthenticationService>();
            // Both results start as Success, so a callback that never runs makes the assertions
            // below fail.
            PlayerAuthenticationResult wrongPin = PlayerAuthenticationResult.Success;
            PlayerAuthenticationResult unknownName = PlayerAuthenticationResult.Success;

            authentication.SignIn("local", "1234", (result, player) => wrongPin = result);
            authentication.SignIn("nobody", "0000", (result, player) => unknownName = result);

            // These are checked straight after SignIn with no frames run, so both callbacks are
            // expected to have been called during SignIn itself.
            Assert.Equal(PlayerAuthenticationResult.PinIncorrect, wrongPin);
            Assert.Equal(PlayerAuthenticationResult.UsernameIncorrect, unknownName);
            Assert.Null(authentication.AuthenticatedPlayer);
        }

        [Fact]
        public void ThePoolHandsAReturnedObjectOutAgainButNotADisabledOne()
        {
            PoolController pool = TestHost.Start().Container.Resolve<PoolController>();
            GameObject first = pool.Instantiate("Pipe", Vector3.zero, Quaternion.identity, null);

            // Destroy with false deactivates the object and returns it for reuse. The next
            // Instantiate of "Pipe" hands back that same object, active again.
            pool.Destroy(first, false);
            Assert.False(first.activeSelf);
            GameObject second = pool.Instantiate("Pipe", new Vector3(1, 0, 0), Quaternion.identity, null);
            pool.Destroy(second, true);
            // After Destroy with true, the object is not handed out again, so this Instantiate
            // yields a different object.
            GameObject third = pool.Instantiate("Pipe", Vector3.zero, Quaternion.identity, null);

            Assert.Same(first, second);
            Assert.True(second.activeSelf);
            Assert.NotSame(second, third);
        }

        [Fact]
        public void ApiInformationAttachesItsFourHeaders()
        {
            Request request = new Request();

            new ApiInformation().AttachHeadersToRequest(request);

            Assert.Equal("1", request.GetHeader("X-API-Version"));
            Assert.Equal("00000000-0000-0000-0000-000000000000", request.GetHeader("X-API-Key"));
            Assert.Equal("off", request.GetHeader("X-API-Debug"));
            Assert.Equal("application/json", request.GetHeader("Accept"));
        }

        [Fact]
        public void ThePlayerLocationIsSavedInTheCurrentPlayerSession()
        {
            Host host = TestHost.Start();
            Program.StartMission(host);

            host.Container.Resolve<PlayerLocationService>().SetLocation("Rotterdam");

            // The session is read back through a separately constructed repository. Exactly one
            // player session is expected after StartMission.
            PlayerSession<CustomPlayerSessionData> saved = new PlayerSessionRepository<CustomPlayerSessionData>().All().Single();
            Assert.Equal("Rotterdam", saved.AppSpecificData.Location);
        }
    }
}
