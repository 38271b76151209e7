// Stand-in for the Unity engine, which can't run here: only the members that the game's scripts and
// the start call. Every object stands at the scene's root, so localPosition is position.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject() { transform = AddComponent<Transform>(); }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new() { return new T { gameObject = this }; }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 localPosition { get { return position; } set { position = value; } }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public void Translate(Vector3 translation) { position += translation; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class AudioClip
    {
        public string name;
    }

    /// <summary>Writes the clip's name to the console where a sound device would play it.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }

        public void Play() { System.Console.WriteLine("sound: " + clip.name); }
        public void PlayOneShot(AudioClip clip) { System.Console.WriteLine("sound: " + clip.name); }
    }

    public static class Time
    {
        /// <summary>
        /// Settable so callers pick the frame time; in Unity, deltaTime is read-only.
        /// </summary>
        public static float deltaTime { get; set; }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The window's size, which the start sets.</summary>
    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
    }

    public static class Mathf
    {
        public const float PI = (float)System.Math.PI;

        public static float Clamp01(float value) { return System.Math.Clamp(value, 0f, 1f); }
        public static float Cos(float f) { return (float)System.Math.Cos(f); }
    }

    /// <summary>Kept between plays in PlayerPrefs.txt in the working folder, one key=value a line.</summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, string> prefs;

        private static Dictionary<string, string> Prefs
        {
            get
            {
                return prefs ??= !File.Exists(FileName) ? new Dictionary<string, string>() : File.ReadAllLines(FileName)
                    .Select(l => l.Split('=', 2)).Where(kv => kv.Length == 2).ToDictionary(kv => kv[0], kv => kv[1]);
            }
        }

        /// <summary>
        /// A stored value that is not a whole number makes int.Parse throw, where Unity returns the
        /// default.
        /// </summary>
        public static int GetInt(string key, int defaultValue) { return Prefs.TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
        /// <summary>
        /// Any stored string is parsed, so one written with SetString reads back as a float; Unity
        /// keeps key types apart and would return the default.
        /// </summary>
        public static float GetFloat(string key, float defaultValue) { return Prefs.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
        public static string GetString(string key, string defaultValue) { return Prefs.TryGetValue(key, out string v) ? v : defaultValue; }

        public static void SetInt(string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            // Each set rewrites the file at once; Unity writes to disk only on Save or on
            // quitting.
            File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value));
        }
    }
}
