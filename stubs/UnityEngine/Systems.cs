// Stand-in for the game engine's services (UnityEngine): Random, Time, Input, PlayerPrefs,
// Application, Camera, Animator and the 2D colliders, each doing what the game's scripts need of it.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Random
    {
        internal static System.Random rng = new System.Random();

        /// <summary>From min up to but not max; with min above max, a value between the two.</summary>
        public static int Range(int min, int max)
        {
            return min < max ? rng.Next(min, max) : max < min ? rng.Next(max + 1, min + 1) : min;
        }

        public static float Range(float min, float max)
        {
            return min + value * (max - min);
        }

        public static float value { get { return (float)rng.NextDouble(); } }
    }

    public static class Time
    {
        public static float deltaTime { get { return 1f / 60; } }
    }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>A key or touch that the host gives lasts one frame.</summary>
    public static class Input
    {
        internal static string key;
        internal static Touch[] touchList = new Touch[0];

        public static bool GetKeyDown(string name)
        {
            return key == name;
        }

        public static bool anyKeyDown { get { return key != null; } }

        public static Touch[] touches { get { return touchList; } }

        public static Touch GetTouch(int index)
        {
            return touchList[index];
        }
    }

    /// <summary>Whole numbers by key, kept in a file of "key=value" lines.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, int> values = new Dictionary<string, int>();

        internal static void Open(string path)
        {
            file = path;
            values = File.Exists(path)
                ? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1]))
                : new Dictionary<string, int>();
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            if (file != null)
                File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    public static class Application
    {
        /// <summary>At the start of the next frame the scene's objects are gone and the named scene is built.</summary>
        public static void LoadLevel(string name)
        {
            Engine.pending = name;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return Engine.First<Camera>(); } }
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name)
        {
            return state == name;
        }
    }

    /// <summary>A played state lasts 0.5 s, then is in transition for 0.1 s, then the state is "Idle".</summary>
    public class Animator : Behaviour
    {
        string state = "Idle";
        float time;

        public void Play(string name)
        {
            state = name;
            time = 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            return new AnimatorStateInfo { state = state };
        }

        public bool IsInTransition(int layer)
        {
            return state != "Idle" && time >= 0.5f;
        }

        internal void Advance()
        {
            time += Time.deltaTime;
            if (time >= 0.6f)
                state = "Idle";
        }
    }

    /// <summary>A circle: its centre is the object's position plus the offset turned by the object's z rotation.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public float radius;

        internal Vector2 Centre()
        {
            var turn = transform.eulerAngles.z * System.Math.PI / 180;
            var at = transform.position;
            return new Vector2(at.x + (float)(offset.x * System.Math.Cos(turn) - offset.y * System.Math.Sin(turn)),
                at.y + (float)(offset.x * System.Math.Sin(turn) + offset.y * System.Math.Cos(turn)));
        }
    }

    public class BoxCollider2D : Collider2D
    {
    }
}
