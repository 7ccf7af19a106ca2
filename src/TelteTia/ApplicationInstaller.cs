/*
 * Registers the application's services in the Zenject container when the scene installs, then
 * creates the crash-reporting and application-controller objects. Repositories and ApiInformation
 * are bound first because each hand-built up-link or down-link service resolves them at once.
 * GetTimeOut gives every such link service its own transient TimeOutService and registers it with
 * the TickableManager so it is ticked. Session bindings, the scene preloader and the pool
 * controller follow in an order where each step resolves only what earlier steps bound, and the
 * two components are instantiated last so their injections find every binding.
 */
using System.Net;
using Torrotec.Framework;
using Torrotec.Framework.Business;
using Torrotec.Framework.DAL;
using Torrotec.Framework.ErrorHandling;
using Torrotec.Framework.Pooling;
using Torrotec.Framework.Transitions;
using Torrotec.TheWhiteBox;
using UnityEngine;
using Zenject;

namespace TelteTia
{
    public class ApplicationInstaller : MonoInstaller
    {
        /// <summary>
        /// Inspector-assigned settings; the nested class is marked serializable so Unity can store
        /// it on this component.
        /// </summary>
        public Settings SceneSettings;

        [System.Serializable]
        public class Settings
        {
            public GameObject Transition;
        }

        public override void InstallBindings()
        {
            // The host is resolved and Unity's socket policy is prefetched with a port and a
            // timeout in milliseconds; any failure, including an empty address list at index 0, is
            // swallowed so binding still goes ahead.
            try
            {
                IPAddress ipAddress = Dns.GetHostAddresses("www.studio.example")[0];
                Security.PrefetchSocketPolicy(ipAddress.ToString(), 843, 500);
            }
            catch
            {
            }

            Container.Bind<ITimeService>().ToSingle<TimeService>();
            
            Container.Bind<ApiInformation>().ToSingle();

            // Transient, so each resolve in GetTimeOut yields a fresh TimeOutService rather than
            // one shared timer.
            Container.Bind<TimeOutService>().ToTransient();
            Container.Bind<ITickable>().ToTransient<TimeOutService>();

            #region Bind relevant services.
            Container.Bind<ScoreRepository>().ToSingle();
            Container.Bind<ScoreService>().ToSingle();

            Container.Bind<UserRepository>().ToSingle();
            Container.Bind<AuthenticationService>().ToSingle();
            Container.Bind<PlayerService>().ToSingle();
            Container.Bind<UserService>().ToSingle();
            // Built by hand because it needs a dedicated TimeOutService; UserRepository and
            // ApiInformation must already be bound above, or these Resolve calls fail at install
            // time.
            Container.Bind<DownLinkService<User>>().ToSingleInstance(new DownLinkService<User>(Container.Resolve<UserRepository>(), Container.Resolve<ApiInformation>(),
                    GetTimeOut()));
            Container.Bind<ConfigurationRepository>().ToSingle();
            Container.Bind<ConfigurationFactory>().ToSingle();
            Container.Bind<ConfigurationService>().ToSingle();
            Container.Bind<DownLinkService<Torrotec.Framework.DAL.Configuration>>().ToSingleInstance(new DownLinkService<Torrotec.Framework.DAL.Configuration>(Container.Resolve<ConfigurationRepository>(), Container.Resolve<ApiInformation>(),
                    GetTimeOut()));
            Container.Bind<SceneRepository>().ToSingle();
            Container.Bind<SceneService>().ToSingle();
            Container.Bind<DownLinkService<Scene>>().ToSingleInstance(new DownLinkService<Scene>(Container.Resolve<SceneRepository>(), Container.Resolve<ApiInformation>(),
                    GetTimeOut()));
            Container.Bind<LevelRepository>().ToSingle();
            Container.Bind<LevelFactory>().ToSingle();
            Container.Bind<LevelService>().ToSingle();
            Container.Bind<DownLinkService<Level>>().ToSingleInstance(new DownLinkService<Level>(Container.Resolve<LevelRepository>(), Container.Resolve<ApiInformation>(),
                    GetTimeOut()));
            Container.Bind<GroupRepository>().ToSingle();
            Container.Bind<GroupService>().ToSingle();
            Container.Bind<DownLinkService<Group>>().ToSingleInstance(new DownLinkService<Group>(Container.Resolve<GroupRepository>(), Container.Resolve<ApiInformation>(),
                    GetTimeOut()));
            Container.Bind<LanguageRepository>().ToSingle();
            Container.Bind<TranslationService>().ToSingle();
            Container.Bind<DownLinkService<Language>>().ToSingleInstance(new DownLinkService<Language>( Container.Resolve<LanguageRepository>(),  Container.Resolve<ApiInformation>(), 
                    GetTimeOut()));

   
            // Each session helper resolves ApiInformation and its own repository, so it must run
            // after the bindings above.
            BindApplicationSession();
            BindPlayerSession();
            BindMissionSession();
            BindSubMissionSession();
            #endregion

            // Must precede the pooling block, since PoolController is constructed with the
            // resolved ScenePreloadingService.
            BindScenePreloader();

            #region Bind pooling system.
            Container.Bind<IObjectCreationStrategy>().ToSingle<ZenjectStrategy>();
            Container.Bind<PoolController>()
                .ToSingleInstance(new PoolController(Container.Resolve<ScenePreloadingService>(), Container.Resolve<IObjectCreationStrategy>()));
            #endregion

            // Created after every binding so that injection into these new components can resolve
            // all services.
            Container.InstantiateComponentOnNewGameObject<CrashReportingWrapper>("CrashReportingWrapper");
            Container.InstantiateComponentOnNewGameObject<ApplicationController>("ApplicationController");
        }

        /// <summary>
        /// Binds the preloading service as a singleton and adds that same instance to the
        /// TickableManager so it gets per-frame updates; preloaders and the prefab-based
        /// ImageTransition are transient, so each resolve creates a new one.
        /// </summary>
        private void BindScenePreloader()
        {
            Container.Bind<ScenePreloadingService>().ToSingle();
            Container.Resolve<TickableManager>().Add(Container.Resolve<ScenePreloadingService>());

            Container.Bind<ScenePreloader>().ToTransient();
            Container.Bind<ITransition>().ToTransientPrefabResource<ImageTransition>("ImageTransition");
        }

        /// <summary>
        /// Application sessions use object as their app-specific data type; the uplink service
        /// sends sessions from the repository bound here.
        /// </summary>
        private void BindApplicationSession()
        {
            Container.Bind<ApplicationSessionRepository<object>>().ToSingle();
            Container.Bind<ApplicationSessionFactory<object>>().ToSingle();
            Container.Bind<IApplicationSessionService>().ToSingle<ApplicationSessionService<object>>();
            Container.Bind<UpLinkService<ApplicationSession<object>>>().ToSingleInstance(
                new UpLinkService<ApplicationSession<object>>(Container.Resolve<ApplicationSessionRepository<object>>(), Container.Resolve<ApiInformation>(),
                    GetTimeOut()));
        }

        private void BindPlayerSession()
        {
            Container.Bind<PlayerSessionRepository<CustomPlayerSessionData>>().ToSingle();
            Container.Bind<PlayerSessionFactory<CustomPlayerSessionData>>().ToSingle();
            Container.Bind<IPlayerSessionService>().ToSingle<PlayerSessionService<CustomPlayerSessionData>>();
            Container.Bind<UpLinkService<PlayerSession<CustomPlayerSessionData>>>().ToSingleInstance(
                new UpLinkService<PlayerSession<CustomPlayerSessionData>>(Container.Resolve<PlayerSessionRepository<CustomPlayerSessionData>>(), Container.Resolve<ApiInformation>(),
                    GetTimeOut()));

            // Depends on the player session repository and IPlayerSessionService bound just above.
            Container.Bind<PlayerLocationService>().ToSingle();
        }

        private void BindMissionSession()
        {
            Container.Bind<MissionSessionRepository<CustomMissionSessionData>>().ToSingle();
            Container.Bind<MissionSessionFactory<CustomMissionSessionData>>().ToSingle();
            Container.Bind<IMissionSessionService>().ToSingle<MissionSessionService<CustomMissionSessionData>>();
            Container.Bind<UpLinkService<MissionSession<CustomMissionSessionData>>>().ToSingleInstance(
                new UpLinkService<MissionSession<CustomMissionSessionData>>(Container.Resolve<MissionSessionRepository<CustomMissionSessionData>>(), Container.Resolve<ApiInformation>(),
                    GetTimeOut()));

            // The app-level MissionSessionService wraps the IMissionSessionService bound above, so
            // it has to be bound after it.
            Container.Bind<MissionSessionService>().ToSingle();
        }

        private void BindSubMissionSession()
        {
            Container.Bind<SubMissionSessionRepository<CustomSubMissionSessionData>>().ToSingle();
            Container.Bind<SubMissionSessionFactory<CustomSubMissionSessionData>>().ToSingle();
            Container.Bind<ISubMissionSessionService>().ToSingle<SubMissionSessionService<CustomSubMissionSessionData>>();
            Container.Bind<UpLinkService<SubMissionSession<CustomSubMissionSessionData>>>().ToSingleInstance(
                new UpLinkService<SubMissionSession<CustomSubMissionSessionData>>(Container.Resolve<SubMissionSessionRepository<CustomSubMissionSessionData>>(), Container.Resolve<ApiInformation>(),
                    GetTimeOut()));
            Container.Bind<SubMissionSessionService>().ToSingle();
        }

        /// <summary>
        /// Each call resolves a new transient TimeOutService and adds it to the TickableManager
        /// before returning it, so every link service owns a ticking timer.
        /// </summary>
        private TimeOutService GetTimeOut()
        {
            TickableManager tickableManager = Container.Resolve<TickableManager>();
            TimeOutService timeOut = Container.Resolve<TimeOutService>();
            tickableManager.Add(timeOut);
            return timeOut;
        }
    }
}
