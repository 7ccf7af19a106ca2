// Stand-in for the Unity engine's built-in components: audio (state only), sprite rendering
// (enabled, sortingOrder), 2D colliders and the 2D rigidbody (stores values).
using System;

namespace UnityEngine
{
    /// <summary>
    /// A sound asset; only its length matters here.
    /// </summary>
    public class AudioClip : Object
    {
        private float clipLength;

        public float length
        {
            get { return clipLength; }
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.clipLength = (float)lengthSamples / frequency;
            return clip;
        }
    }

    public static class AudioSettings
    {
        /// <summary>
        /// The audio clock, which runs with the frame time here.
        /// </summary>
        public static double dspTime
        {
            get { return Time.time; }
        }
    }

    /// <summary>
    /// Plays nothing; keeps whether it plays, its time and loop, as a player would hear them.
    /// </summary>
    public class AudioSource : Behaviour
    {
        private bool playing;

        public AudioClip clip;
        public bool loop;
        [NonSerialized]
        public float time;

        public bool isPlaying
        {
            get { return playing; }
        }

        public void Play()
        {
            playing = true;
        }

        public void PlayDelayed(float delay)
        {
            playing = true;
        }

        public void PlayScheduled(double time)
        {
            playing = true;
        }

        public void SetScheduledEndTime(double time)
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
        }

        public void Stop()
        {
            playing = false;
            time = 0;
        }
    }

    /// <summary>
    /// Draws an object; enabled shows or hides it.
    /// </summary>
    public class Renderer : Component
    {
        [SerializeField]
        private bool m_Enabled = true;

        public int sortingOrder;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled != value)
                {
                    Engine.Trace(gameObject, value ? "shown" : "hidden");
                }
                m_Enabled = value;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
    }

    /// <summary>
    /// A 2D shape that takes the mouse and triggers.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        public virtual bool OverlapPoint(Vector2 point)
        {
            return false;
        }
    }

    /// <summary>
    /// An axis-aligned box around the object's position (plus offset), scaled with it.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        private Vector3 Min
        {
            get { return Center - HalfExtents; }
        }

        private Vector3 Max
        {
            get { return Center + HalfExtents; }
        }

        private Vector3 Center
        {
            get { return transform.position + Vector3.Scale(transform.lossyScale, offset); }
        }

        private Vector3 HalfExtents
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Vector3(Math.Abs(size.x * scale.x) / 2f, Math.Abs(size.y * scale.y) / 2f, 0);
            }
        }

        public override bool OverlapPoint(Vector2 point)
        {
            return point.x >= Min.x && point.x <= Max.x && point.y >= Min.y && point.y <= Max.y;
        }

        public bool Overlaps(BoxCollider2D other)
        {
            return Min.x <= other.Max.x && other.Min.x <= Max.x && Min.y <= other.Max.y && other.Min.y <= Max.y;
        }
    }

    /// <summary>
    /// Stores the values scripts give it; no physics is simulated.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public bool isKinematic;

        /// <summary>
        /// Nothing moves the body here, so the force is dropped.
        /// </summary>
        public void AddForceAtPosition(Vector2 force, Vector2 position)
        {
        }
    }
}
