// Stand-in for the Unity engine's frame loop, input, time and log, written for the scripts in src/.
// Engine is the host's part: it keeps the scene, takes the next frame's input and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds that Time.time moves on after each frame.</summary>
        const float Step = 1f / 64;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> destroyed = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> waits = new List<(MonoBehaviour, IEnumerator, float)>();
        internal static HashSet<string> next = new HashSet<string>();
        /// <summary>The next frame's mouse movement, and the object under the pointer.</summary>
        public static Vector2 mouse;
        public static GameObject pointer;

        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>The keys, mouse buttons ("mouse 0") and joystick buttons held from the next frame on.</summary>
        public static void Hold(params string[] names) => next = new HashSet<string>(names);

        public static void Frame()
        {
            Input.Next();
            var live = objects.ToList();
            foreach (var b in Behaviours(live).Where(started.Add).ToList())
                b.Send("Start");
            foreach (var b in Behaviours(live))
                b.Send("Update");
            if (pointer != null && objects.Contains(pointer))
                foreach (var b in Behaviours(new[] { pointer }))
                    b.Send("OnMouseOver");
            foreach (var w in waits.ToList())
                if (w.at <= Time.time && waits.Remove(w))
                    Resume(w.owner, w.routine);
            RemoveDestroyed();
            Time.time += Step;
        }

        /// <summary>Empties the scene and resets time and input.</summary>
        public static void Clear()
        {
            destroyed.AddRange(objects);
            RemoveDestroyed();
            started.Clear();
            Time.time = 0;
            Hold();
            mouse = default;
            pointer = null;
            Input.Next();
            Input.Next(); // nothing held now or in the frame before
        }

        static void RemoveDestroyed()
        {
            // Destroyed objects get OnDisable here but no OnDestroy, unlike Unity, which calls
            // both.
            foreach (var g in destroyed.Where(objects.Remove))
                foreach (var b in Behaviours(new[] { g }))
                    b.Send("OnDisable");
            destroyed.Clear();
            waits.RemoveAll(w => !objects.Contains(w.owner.gameObject));
        }

        static IEnumerable<MonoBehaviour> Behaviours(IEnumerable<GameObject> list) =>
            list.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled);

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                waits.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static void Destroy(GameObject g) => destroyed.Add(g);
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output, unlike Unity's Debug.Log, which goes to the engine's console
        /// and log; the tests capture it through Console.SetOut.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { Space, Alpha1, Alpha2, Alpha3, UpArrow, DownArrow, LeftArrow, RightArrow, RightControl, RightShift }

    public static class Input
    {
        static readonly string[] names = { "space", "1", "2", "3", "up", "down", "left", "right", "right ctrl", "right shift" };
        static HashSet<string> held = new HashSet<string>(), was = held;
        static Vector2 moved;

        internal static void Next()
        {
            was = held;
            held = Engine.next;
            moved = Engine.mouse;
        }

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(names[(int)key]);
        public static bool GetKeyDown(string name) => held.Contains(name) && !was.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(names[(int)key]);
        public static bool GetKeyUp(string name) => was.Contains(name) && !held.Contains(name);
        public static bool GetMouseButton(int button) => GetKey("mouse " + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp("mouse " + button);
        /// <summary>
        /// Any axis name other than "Mouse X" reads the vertical movement, unlike Unity, which
        /// raises an error for an axis it does not define.
        /// </summary>
        public static float GetAxis(string axis) => axis == "Mouse X" ? moved.x : moved.y;
    }
}
