/*
 * Starts a host and resolves services from its container to check what the application installer
 * registered: a scene preloader, a transition, the round and timeout services, a single shared
 * MissionSessionService, and an application session that is already running.
 */
using Example;
using TelteTia;
using Torrotec.Framework;
using Torrotec.Framework.Business;
using Torrotec.TheWhiteBox;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void ApplicationInstallerBuildsTheGraphThatScenariosInject()
        {
            Host host = TestHost.Start();

            Assert.NotNull(host.Container.Resolve<ScenePreloadingService>().GetScenePreloader());
            Assert.NotNull(host.Container.Resolve<ITransition>());
            Assert.NotNull(host.Container.Resolve<SubMissionSessionService>());
            Assert.NotNull(host.Container.Resolve<TimeOutService>());
            // Two resolves returning the same object show that the service is bound as one shared
            // instance.
            Assert.Same(host.Container.Resolve<MissionSessionService>(), host.Container.Resolve<MissionSessionService>());
            Assert.True(host.Container.Resolve<IApplicationSessionService>().IsSessionRunning());
        }
    }
}
