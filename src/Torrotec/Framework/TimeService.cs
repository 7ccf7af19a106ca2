using System;

namespace Torrotec.Framework
{
    /// <summary>
    /// The clock: now, in UTC or local time.
    /// </summary>
    public class TimeService : ITimeService
    {
        public DateTime GetDateTime(TimeFormat format = TimeFormat.UTC)
        {
            return (format == TimeFormat.UTC) ? DateTime.UtcNow : DateTime.Now;
        }
    }
}
