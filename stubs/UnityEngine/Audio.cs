// Stand-in for the Unity engine's AudioSource, PlayerPrefs and Application: a sound is state only,
// the preferences are held in memory, and persistentDataPath is a real folder on this machine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Pause()
        {
            isPlaying = false;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are held only in memory and are lost when the process ends, unlike Unity, which
        /// saves them to disk.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) ? (int)value : defaultValue;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) ? (string)value : "";
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        static string dataPath;

        public static string persistentDataPath
        {
            get { return dataPath ?? (dataPath = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-game")).FullName); }
            // Unity's property is read-only; this stub also lets the host set it.
            set { dataPath = value; }
        }
    }
}
