// Stand-in for the Spine runtime's setup data: SkeletonData, Animation, Skin, Event and EventData.
using System.Collections.Generic;

namespace Spine
{
    /// <summary>
    /// The skins and animations a skeleton may use; the host fills it (the art is not shipped).
    /// </summary>
    public class SkeletonData
    {
        public List<Skin> skins = new List<Skin>();
        public List<Animation> animations = new List<Animation>();

        public Skin FindSkin(string skinName)
        {
            return skins.Find(s => s.Name == skinName);
        }

        public Animation FindAnimation(string animationName)
        {
            return animations.Find(a => a.Name == animationName);
        }
    }

    /// <summary>
    /// A named animation with its length in seconds and its event keys (in time order).
    /// </summary>
    public class Animation
    {
        public readonly string Name;
        public readonly float Duration;
        public readonly List<Event> Events = new List<Event>();

        public Animation(string name, float duration)
        {
            this.Name = name;
            this.Duration = duration;
        }
    }

    public class Skin
    {
        public readonly string Name;

        public Skin(string name)
        {
            this.Name = name;
        }
    }

    public class EventData
    {
        public readonly string Name;

        public EventData(string name)
        {
            this.Name = name;
        }
    }

    /// <summary>
    /// An event key: its data and its time within the animation.
    /// </summary>
    public class Event
    {
        public readonly EventData Data;
        public readonly float Time;

        public Event(EventData data, float time)
        {
            this.Data = data;
            this.Time = time;
        }
    }
}
