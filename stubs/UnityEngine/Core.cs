// Stand-in for the Unity engine: vectors, time, random numbers, logging, PlayerPrefs, Resources,
// input, the application, and plain animation, audio and sprite objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Vector, random, input, PlayerPrefs, audio and animation types that mimic Unity's API. The
    /// animation classes ignore their arguments and play nothing, and audio, URLs and quitting
    /// print to the console instead.
    /// </summary>
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        // Approximate, as in Unity.
        public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z); }
        public override int GetHashCode() { return HashCode.Combine(x, y, z); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Rotation is kept only as Euler angles, not as Unity's four quaternion components.
        /// </summary>
        public Vector3 eulerAngles;
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts exactly 0.02 seconds of game time, unlike Unity, where deltaTime
        /// varies from frame to frame.
        /// </summary>
        public static float deltaTime { get { return Engine.FrameTime; } }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = random.NextDouble() * 2 * Math.PI, radius = Math.Sqrt(random.NextDouble());
                return new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine(message); }
    }

    // Kept in a plain file of key=value lines; its path is the setting PLAYERPREFS_PATH.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt"; } }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(FilePath))
                        foreach (string[] pair in File.ReadAllLines(FilePath).Select(l => l.Split('=')).Where(p => p.Length == 2))
                            values[pair[0].Trim()] = int.Parse(pair[1].Trim(), CultureInfo.InvariantCulture);
                }
                return values;
            }
        }

        internal static void Reload() { values = null; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int value) ? value : defaultValue; }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Every SetInt rewrites the whole file at once, whereas Unity keeps changes in memory
            // until PlayerPrefs.Save or quitting.
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }

    // Prefabs that the player registers by path; a registered prefab is an asset, not in the scene.
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        public static Object Load(string path) { return assets.TryGetValue(path, out Object asset) ? asset : null; }

        public static void Register(string path, GameObject prefab)
        {
            prefab.transform.Detach();
            prefab.isAsset = true;
            assets[path] = prefab;
        }

        internal static void Clear() { assets.Clear(); }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        static KeyCode delivered, thisFrame;
        public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && thisFrame == key; }
        // The key is up in the next frame only.
        public static void SendKeyUp(KeyCode key) { delivered = key; }
        internal static void BeginFrame() { thisFrame = delivered; delivered = KeyCode.None; }
        internal static void Reset() { thisFrame = delivered = KeyCode.None; }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; }
        public static bool isQuitting { get; internal set; }
        public static void Quit() { isQuitting = true; Console.WriteLine("Application.Quit"); }
        /// <summary>
        /// Only prints the address; nothing is opened.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        /// <summary>
        /// Stays true after Play until Stop is called, whereas in Unity it turns false when the
        /// clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            if (!mute) Console.WriteLine("[music] " + clip.name);
        }

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip sound)
        {
            if (!mute) Console.WriteLine("[sound] " + sound.name);
        }
    }

    public struct Keyframe
    {
        public Keyframe(float time, float value) { }
    }

    public class AnimationCurve
    {
        public AnimationCurve(params Keyframe[] keys) { }
    }

    public class AnimationClip : Object
    {
        public bool legacy;
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { }
    }

    public class Animation : Behaviour
    {
        public void AddClip(AnimationClip clip, string newName) { }
        /// <summary>
        /// Plays nothing and always returns true.
        /// </summary>
        public bool Play(string animation) { return true; }
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) { }
    }
}
