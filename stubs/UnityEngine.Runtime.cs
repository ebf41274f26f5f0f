// Stand-in for the rest of the Unity engine that the game's scripts call (UnityEngine is not on this
// machine): Application, PlayerPrefs in a file, Camera, sound (silent), Animator with a state map
// that the example gives it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate;

        /// <summary>The one folder that holds PlayerPrefs and saves: $GAME_DATA_DIR, else ./PlayerData.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Directory.GetCurrentDirectory(), "PlayerData");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>
        /// This only prints the address. Unity opens it in the browser or store app.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
        public static void LoadLevel(string name) { Host.RequestScene(name); }
    }

    /// <summary>Keeps every key in PlayerPrefs.txt under Application.persistentDataPath, written on each change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static Dictionary<string, string> Values()
        {
            string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
            if (values == null || loadedFrom != file)
            {
                values = new Dictionary<string, string>();
                loadedFrom = file;
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int i = line.IndexOf('=');
                        if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
                    }
            }
            return values;
        }

        static void Set(string key, string value)
        {
            Values()[key] = value;
            var lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "=" + kv.Value);
            // The whole file is rewritten on every Set. Unity keeps changes in memory until
            // PlayerPrefs.Save or quit.
            File.WriteAllLines(loadedFrom, lines);
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static int GetInt(string key) { return Values().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0; }
        public static void SetString(string key, string value) { Set(key, value); }
        public static string GetString(string key) { return Values().TryGetValue(key, out string v) ? v : string.Empty; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }
    public static class Screen { public static int sleepTimeout; }

    public class Camera : Behaviour
    {
        /// <summary>
        /// A fixed 16:9 here. Unity works the aspect out from the screen or target size.
        /// </summary>
        public float aspect = 16f / 9f;
        public static Camera main
        {
            get
            {
                foreach (Camera c in Host.FindAll<Camera>()) if (c.enabled && c.tag == "MainCamera") return c;
                return null;
            }
        }
    }

    public class Material
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }
    }

    public static class RenderSettings { public static Material skybox = new Material(); }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public static class AudioListener { public static bool pause; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop, mute, ignoreListenerPause;
        public void Play() { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    /// <summary>
    /// Keeps its parameters; map (from the example, in place of the controller asset) tells which
    /// parameter value enters which state. Clips are blank, so a state is left as soon as it is entered.
    /// </summary>
    public class Animator : Behaviour
    {
        public List<(string parameter, float value, string state)> map = new List<(string, float, string)>();
        Dictionary<string, float> parameters = new Dictionary<string, float>();
        string state = "";
        bool leaving;

        public void SetBool(string name, bool value) { parameters[name] = value ? 1 : 0; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out float v) ? v : 0f; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = state }; }
        public bool IsInTransition(int layer) { return leaving; }
        public void Rebind() { parameters = new Dictionary<string, float>(); state = ""; leaving = false; }

        internal void Step()
        {
            if (leaving) { state = ""; leaving = false; return; }
            foreach ((string parameter, float value, string target) in map)
                if (GetFloat(parameter) == value && state != target) { state = target; leaving = true; return; }
        }
    }

    /// <summary>Walks straight to its destination at its speed, turned the way it goes, and stops at stoppingDistance.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        Vector3 destination;
        bool hasDestination;

        public bool SetDestination(Vector3 target) { destination = target; hasDestination = true; return true; }

        internal void Move(float dt)
        {
            if (!hasDestination || !enabled) return;
            Vector3 d = destination - transform.position;
            d.y = 0;
            float left = d.magnitude - stoppingDistance;
            if (left <= 0.001f) return;
            transform.rotation = Quaternion.LookRotation(d, Vector3.up);
            transform.position += d.normalized * Mathf.Min(speed * dt, left);
        }
    }
}
