using Torrotec.Framework.Business;
using UnityEngine;
using Zenject;

namespace Torrotec.Framework
{
    /// <summary>
    /// Starts the application session as soon as the application's object graph is built.
    /// </summary>
    public class ApplicationController : MonoBehaviour
    {
        private IApplicationSessionService applicationSessionService;

        [PostInject]
        public void PostInject(IApplicationSessionService applicationSessionService)
        {
            this.applicationSessionService = applicationSessionService;
            this.applicationSessionService.StartSession();
        }
    }
}
