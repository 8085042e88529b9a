// Stand-in for the Unity engine, not the engine: the player loop, scenes and assets that Unity supplies
// (class Host, the host's part alone), and the engine's static classes that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Not Unity API: what the host program does through Unity. Frames are FrameTime seconds long.
    /// </summary>
    public static class Host
    {
        public const float FrameTime = 0.1f;

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
        private static readonly List<Action> s_Scenes = new List<Action>();
        private static readonly List<Routine> s_Routines = new List<Routine>();
        internal static bool s_Loading;
        internal static int s_Level = -1;
        internal static KeyCode? s_Key;
        private static long s_Frame;

        public static bool HasQuit { get; internal set; }

        internal static double time
        {
            get { return s_Frame * (double)FrameTime; }
        }

        /// <summary>
        /// The builder of the next scene index, as the build settings list the scenes.
        /// </summary>
        public static void AddScene(Action build)
        {
            s_Scenes.Add(build);
        }

        /// <summary>
        /// An asset under Resources; a GameObject given here is a prefab, outside the scene.
        /// </summary>
        public static void AddAsset(string path, Object asset)
        {
            s_Assets[path] = asset;
            GameObject go = asset as GameObject;
            if (go != null)
            {
                go.SetAsset();
            }
        }

        /// <summary>
        /// Builds as Unity loads a scene: Awake waits until all of it is made and its fields are set.
        /// </summary>
        public static void Load(Action build)
        {
            s_Loading = true;
            build();
            s_Loading = false;
            foreach (GameObject go in s_Objects.ToArray())
            {
                go.AwakeTree();
            }
        }

        public static void Frame()
        {
            if (s_Level >= 0)
            {
                int level = s_Level;
                s_Level = -1;
                foreach (GameObject go in s_Objects.Where(o => !o.m_Kept && o.transform.parent == null).ToArray())
                {
                    Object.Destroy(go);
                }
                Load(s_Scenes[level]);
            }
            s_Frame++;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.m_Started))
            {
                if (Runs(behaviour))
                {
                    behaviour.m_Started = true;
                    behaviour.Send("Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.m_Started))
            {
                if (Runs(behaviour))
                {
                    behaviour.Send("Update");
                }
            }
            foreach (Routine routine in s_Routines.ToArray())
            {
                if (!Runs(routine.m_Owner))
                {
                    s_Routines.Remove(routine);
                }
                else if (time >= routine.m_ResumeAt - 1e-6)
                {
                    Step(routine);
                }
            }
            s_Key = null;
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// Sends the app to the background.
        /// </summary>
        public static void Pause()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.Send("OnApplicationPause", true);
            }
        }

        /// <summary>
        /// Holds the key down for the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            s_Key = key;
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { m_Owner = owner, m_Steps = steps };
            s_Routines.Add(routine);
            Step(routine);
        }

        // Runs a coroutine to its next yield; WaitForSeconds is counted on the host's clock.
        private static void Step(Routine routine)
        {
            if (routine.m_Steps.MoveNext())
            {
                WaitForSeconds wait = routine.m_Steps.Current as WaitForSeconds;
                routine.m_ResumeAt = time + (wait != null ? wait.m_Seconds : 0);
            }
            else
            {
                s_Routines.Remove(routine);
            }
        }

        private static MonoBehaviour[] Behaviours()
        {
            return s_Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<MonoBehaviour>()).ToArray();
        }

        // Behaviours on objects that an earlier call destroyed or hid get no more messages.
        private static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour != null && behaviour.gameObject.activeInHierarchy;
        }

        private sealed class Routine
        {
            public MonoBehaviour m_Owner;
            public IEnumerator m_Steps;
            public double m_ResumeAt;
        }
    }

    public static class Application
    {
        private static string s_PersistentDataPath = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
            ?? Path.Combine(AppContext.BaseDirectory, "PersistentData");

        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        /// <summary>
        /// PERSISTENT_DATA_PATH, or a test, points it elsewhere; Unity makes the folder, and so does this.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(s_PersistentDataPath);
                return s_PersistentDataPath;
            }
            set { s_PersistentDataPath = value; }
        }

        /// <summary>
        /// The scene loads at the start of the next frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Host.s_Level = index;
        }

        public static void Quit()
        {
            Host.HasQuit = true;
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return Host.FrameTime; }
        }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.s_Key == key;
        }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            return Host.s_Assets.TryGetValue(path, out asset) ? As<T>(asset) : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Host.s_Assets.Where(pair => pair.Key.StartsWith(path + "/")).Select(pair => As<T>(pair.Value)).Where(asset => asset != null).ToArray();
        }

        private static T As<T>(Object asset) where T : Object
        {
            GameObject go = asset as GameObject;
            return asset as T ?? (go != null ? go.GetComponent<T>() : null);
        }
    }

    public static class Random
    {
        private static readonly System.Random s_Random = new System.Random();

        /// <summary>
        /// From min to max, max excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return s_Random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
