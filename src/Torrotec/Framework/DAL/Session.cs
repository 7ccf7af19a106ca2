/*
 * The abstract base for stored sessions: a start time, an optional stop time, and a state that
 * follows from the stop time.
 */
using System;
using UnityEngine;

namespace Torrotec.Framework.DAL
{
    public abstract class Session : Entities.SynchronisableEntity
    {
        [SerializeField] private DateTime startedAt;
        [SerializeField] private DateTime? stoppedAt;

        public Session() : base()
        {
        }

        public DateTime StartedAt
        {
            get { return startedAt; }
            set { startedAt = value; }
        }

        public DateTime? StoppedAt
        {
            get { return stoppedAt; }
            set { stoppedAt = value; }
        }

        public SessionState SessionState
        {
            // A null stop time means Running, and any stop time means End. Setting StoppedAt is
            // therefore the only way a session ends, and the services' delete sweep filters on
            // this.
            get { return (stoppedAt == null ? SessionState.Running : SessionState.End); }
        }
    }
}
