// Stand-in for the Unity engine, not the engine: the plain value, asset and component types that the
// game's scripts name. There is no rendering, animation or sound; each keeps only what it is told.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public class WaitForSeconds
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class GUISkin : ScriptableObject
    {
    }

    public class Camera : Component
    {
    }

    public class Animator : Component
    {
        public float speed = 1;

        /// <summary>
        /// Not Unity API: the state last played, for the host to show.
        /// </summary>
        public string state { get; private set; }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Not Unity API: the host names a silent clip and gives its length in seconds.
        /// </summary>
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; private set; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        private double m_End;

        // Playing until the clip's length has run on the host's clock.
        public bool isPlaying
        {
            get { return Host.time < m_End; }
        }

        public void Play()
        {
            m_End = Host.time + clip.length;
        }

        public void Stop()
        {
            m_End = 0;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
