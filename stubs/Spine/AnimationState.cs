// Stand-in for the Spine runtime's AnimationState and TrackEntry: tracks of animations advanced by time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public delegate void StartEndDelegate(AnimationState state, int trackIndex);
    public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);
    public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);

    /// <summary>
    /// An animation playing on a track; time runs on past the duration for looping ones.
    /// </summary>
    public class TrackEntry
    {
        public readonly Animation Animation;
        public readonly bool Loop;
        public float time;

        public TrackEntry(Animation animation, bool loop)
        {
            this.Animation = animation;
            this.Loop = loop;
        }
    }

    /// <summary>
    /// Plays one entry a track. Complete fires at each end of an animation, End when an entry
    /// leaves its track (ended, replaced or cleared), Event for each event key passed.
    /// </summary>
    public class AnimationState
    {
        private readonly SkeletonData data;
        private readonly GameObject gameObject;
        private readonly List<TrackEntry> tracks = new List<TrackEntry>();
        private float timeScale = 1;

        public event CompleteDelegate Complete;
        public event StartEndDelegate End;
        public event EventDelegate Event;

        public AnimationState(SkeletonData data, GameObject gameObject)
        {
            this.data = data;
            this.gameObject = gameObject;
        }

        public float TimeScale
        {
            get { return timeScale; }
            set { timeScale = value; }
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex < tracks.Count ? tracks[trackIndex] : null;
        }

        /// <summary>
        /// Replaces the track's entry (End fires for each one that leaves); an animation the data
        /// does not list lasts 1 second and has no events.
        /// </summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            while (GetCurrent(trackIndex) != null)
            {
                ClearTrack(trackIndex);
            }
            Animation animation = data.FindAnimation(animationName) ?? new Animation(animationName, 1);
            TrackEntry entry = new TrackEntry(animation, loop);
            while (tracks.Count <= trackIndex)
            {
                tracks.Add(null);
            }
            tracks[trackIndex] = entry;
            Engine.Trace(gameObject, "animation " + animationName);
            return entry;
        }

        public void ClearTrack(int trackIndex)
        {
            if (GetCurrent(trackIndex) == null)
            {
                return;
            }
            tracks[trackIndex] = null;
            if (End != null)
                End(this, trackIndex);
        }

        public void Update(float delta)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                if (tracks[i] != null)
                {
                    Advance(i, tracks[i], delta * timeScale);
                }
            }
        }

        /// <summary>
        /// Moves the entry on and fires what it passes, stopping once a handler takes it off its track.
        /// </summary>
        private void Advance(int trackIndex, TrackEntry entry, float delta)
        {
            float last = entry.time;
            float time = last + delta;
            float duration = entry.Animation.Duration;
            entry.time = time;
            if (!entry.Loop)
            {
                bool ended = last < duration && duration <= time;
                if (!FireEvents(trackIndex, entry, last, time, ended))
                {
                    return;
                }
                if (ended)
                {
                    if (Complete != null)
                        Complete(this, trackIndex, 1);
                    if (GetCurrent(trackIndex) == entry)
                    {
                        ClearTrack(trackIndex);
                    }
                }
                return;
            }
            for (int n = (int)Math.Floor(last / duration); n * duration < time; n++)
            {
                if (!FireEvents(trackIndex, entry, last - n * duration, time - n * duration, false))
                {
                    return;
                }
                float end = (n + 1) * duration;
                if (last < end && end <= time)
                {
                    if (Complete != null)
                        Complete(this, trackIndex, n + 1);
                    if (GetCurrent(trackIndex) != entry)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Fires the event keys at from &lt;= t &lt; to (t &lt;= to when the end is included);
        /// false when a handler took the entry off its track.
        /// </summary>
        private bool FireEvents(int trackIndex, TrackEntry entry, float from, float to, bool includeEnd)
        {
            foreach (Spine.Event e in entry.Animation.Events)
            {
                if (e.Time >= from && (e.Time < to || (includeEnd && e.Time <= to)))
                {
                    if (Event != null)
                        Event(this, trackIndex, e);
                    if (GetCurrent(trackIndex) != entry)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
