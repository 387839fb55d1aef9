// A plain stand-in for the Unity engine, written from what src/ calls. Engine is the engine's own part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public enum KeyCode { Space }

    public struct Vector3(float x, float y, float z)
    {
        public float x = x, y = y, z = z;
        public static Vector3 forward => new(0, 0, 1);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);

        private static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt(Dot(a - b, a - b));

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            float k = maxDistanceDelta / Distance(target, current);
            return k >= 1 ? target : new(current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
        }

        // For vectors in the xy plane, as in 2D.
        public static float SignedAngle(Vector3 a, Vector3 b, Vector3 axis) => MathF.Atan2((a.x * b.y - a.y * b.x) * axis.z, Dot(a, b)) * 180 / MathF.PI;
    }

    public class Transform
    {
        public Vector3 position;
        private float turn;
        public Vector3 up => new(-MathF.Sin(turn), MathF.Cos(turn), 0);

        /// <summary>
        /// Only axis.z counts here; Unity's Rotate turns about the whole axis.
        /// </summary>
        public void Rotate(Vector3 axis, float angle) => turn += axis.z * angle * MathF.PI / 180;
    }

    public class GameObject
    {
        public Transform transform = new();
        public string tag = "Untagged";
        private readonly List<MonoBehaviour> components = new();

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// Awake waits for the next Engine.Step here, unlike Unity, which runs it inside
        /// AddComponent; fields set with Engine.Set after this call are in place by then.
        /// </summary>
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.fresh.Add(component);
            return component;
        }

        public void SendMessage(string methodName, object value) => components.ForEach(c => Engine.Call(c, methodName, value));
    }

    public class MonoBehaviour
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public class WaitForSeconds(float seconds)
    {
        public readonly float seconds = seconds;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed and settable here; Unity measures deltaTime each frame and makes it read-only.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static void Press(KeyCode key) => down.Add(key);
    }

    public static class Random
    {
        private static readonly System.Random random = new();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Engine
    {
        internal static readonly List<MonoBehaviour> fresh = new(), live = new();
        private static List<(IEnumerator routine, float at)> waiting = new();
        private static int frames;
        private static float now => frames * Time.deltaTime;

        public static void Step()
        {
            var started = fresh.ToArray();
            fresh.Clear();
            live.AddRange(started);
            Array.ForEach(started, c => Call(c, "Awake"));
            Array.ForEach(started, c => Call(c, "Start"));
            live.ForEach(c => Call(c, "Update"));
            var due = waiting.FindAll(w => w.at <= now);
            waiting = waiting.FindAll(w => w.at > now);
            due.ForEach(w => Resume(w.routine));
            Input.down.Clear();
            frames++;
        }

        // The scene's objects go, and the clock starts anew.
        public static void Clear()
        {
            fresh.Clear();
            live.Clear();
            waiting.Clear();
            frames = 0;
        }

        // Scene loading: sets a serialized field, private ones too, by name.
        public static void Set(object component, string field, object value) => component.GetType().GetField(field, Any).SetValue(component, value);

        internal static void Call(object component, string name, params object[] args) => component.GetType().GetMethod(name, Any)?.Invoke(component, args);

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // A yield that is not WaitForSeconds waits 0 s, so a routine started during a Step
                // resumes in that same Step; Unity resumes it the next frame.
                waiting.Add((routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene asked for; the host loads it after the frame.
        public static int? asked;

        public static void LoadScene(int index) => asked = index;
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.Windows { }
