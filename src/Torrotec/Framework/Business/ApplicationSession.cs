using System;

namespace Torrotec.Framework.Business
{
    public class ApplicationSession : Session
    {
        private Guid applicationId;
        private int playerSessionCount;

        public ApplicationSession(Session session, Guid applicationId, int playerSessionCount)
            : base(session.Id, session.StartedAt, session.StoppedAt)
        {
            this.applicationId = applicationId;
            this.playerSessionCount = playerSessionCount;
        }

        public Guid ApplicationId
        {
            get { return applicationId; }
        }

        public int PlayerSessionCount
        {
            get { return playerSessionCount; }
        }
    }

    /// <summary>
    /// Turns stored application-session records into business objects and builds new, unsaved
    /// records for this run of the application.
    /// </summary>
    public class ApplicationSessionFactory<T> where T : new()
    {
        public ApplicationSession Create(DAL.ApplicationSession<T> applicationSession)
        {
            if (applicationSession == null) { throw new Exception("applicationSession is null"); }

            var session = new Session(applicationSession.Id, applicationSession.StartedAt, applicationSession.StoppedAt);
            return new ApplicationSession(session, applicationSession.ApplicationId, applicationSession.PlayerSessionCount);
        }

        /// <summary>
        /// The application is known by its cloud project id, Guid.Empty for a project not linked to
        /// the cloud (its id is empty); the system is the operating system.
        /// </summary>
        public DAL.ApplicationSession<T> Create()
        {
            Guid applicationId;
            Guid.TryParse(UnityEngine.Application.cloudProjectId, out applicationId);

            return new DAL.ApplicationSession<T>
            {
                ApplicationId = applicationId,
                SystemInfo = Environment.OSVersion.VersionString,
                StartedAt = DateTime.UtcNow,
                AppSpecificData = new T()
            };
        }
    }
}
