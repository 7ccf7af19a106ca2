/*
 * Holds a session's id and its optional start and stop times in business form. Only the Id can be
 * changed after construction.
 */
using System;
using Torrotec.Framework.DAL;
using Torrotec.Framework.Entities;

namespace Torrotec.Framework.Business
{
    public class Session
    {
        private Guid id;
        /// <summary>
        /// The times are nullable here, unlike the stored StartedAt, so placeholder sessions can be
        /// built with null times, as PlayerSessionFactory does.
        /// </summary>
        private DateTime? startedAt;
        private DateTime? stoppedAt;

        public Session(Guid id, DateTime? startedAt, DateTime? stoppedAt)
        {
            this.id = id;
            this.startedAt = startedAt;
            this.stoppedAt = stoppedAt;
        }

        public DateTime? StartedAt
        {
            get { return startedAt; }
        }

        public DateTime? StoppedAt
        {
            get { return stoppedAt; }
        }

        /// <summary>
        /// This is the only settable member; both times are fixed by the constructor.
        /// </summary>
        public Guid Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
    }
}
