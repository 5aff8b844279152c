// Stand-in for the Unity engine's objects, components and value types, written for the scripts in
// src/: only the members that they call, and what the host needs to build a scene. Nothing renders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            var map = new Dictionary<object, object> { [original] = copy };
            foreach (var c in original.components)
                copy.components.Add((Component)(map[c] = c.MemberwiseClone()));
            foreach (var c in copy.components)
                for (var t = c.GetType(); t != null; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = f.GetValue(c);
                        if (value is Array array)
                            f.SetValue(c, array.Clone());
                        else if (value != null && map.TryGetValue(value, out var own))
                            f.SetValue(c, own);
                    }
            foreach (var c in copy.components)
                c.Wake();
            return copy;
        }

        public static void Destroy(GameObject obj) => Engine.Destroy(obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly bool prefab;
        public Transform transform = new Transform();

        /// <summary>An object in the scene, or a prefab that stays out of it.</summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            this.prefab = prefab;
            if (!prefab)
                Engine.objects.Add(this);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (!prefab)
                c.Wake();
            return c;
        }

        /// <summary>
        /// A method that no component has is skipped silently, unlike Unity's default, which logs
        /// an error when nothing receives the message.
        /// </summary>
        public void SendMessage(string methodName) => components.ForEach(c => c.Send(methodName));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Send(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

        internal void Wake()
        {
            Send("Awake");
            if ((this as Behaviour)?.enabled != false)
                Send("OnEnable");
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value)
                    return;
                on = value;
                if (Engine.objects.Contains(gameObject))
                    Send(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;

        public Vector3 localEulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }
    }

    public class Animator : Behaviour { }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
        float[] weights;

        public void SetBlendShapeWeight(int index, float value) =>
            (weights ??= new float[sharedMesh.blendShapeCount])[index] = value;

        public float GetBlendShapeWeight(int index) => weights?[index] ?? 0;
    }

    public class Mesh : Object
    {
        public int blendShapeCount;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Vector2 mainTextureScale = new Vector2(1, 1);

        public Texture GetTexture(string name) => textures.GetValueOrDefault(name);

        public Texture mainTexture
        {
            get => GetTexture("_MainTex");
            set => textures["_MainTex"] = value;
        }

        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        /// <summary>The block's pixels row by row, the bottom row first.</summary>
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight) =>
            Enumerable.Range(y, blockHeight).SelectMany(row => pixels.Skip(row * width + x).Take(blockWidth)).ToArray();

        /// <summary>
        /// Takes an array of any length, unlike Unity, which rejects one that does not match the
        /// texture's size.
        /// </summary>
        public void SetPixels(Color[] colors) => pixels = (Color[])colors.Clone();
        /// <summary>
        /// Does nothing, where Unity uploads the changed pixels to the GPU; here GetPixels reads
        /// the array directly.
        /// </summary>
        public void Apply() { }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    /// <summary>Holds the three Euler angles, each kept in 0..360.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles { get; private set; }

        public static Quaternion Euler(Vector3 angles) => Euler(angles.x, angles.y, angles.z);

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { eulerAngles = new Vector3((x % 360 + 360) % 360, (y % 360 + 360) % 360, (z % 360 + 360) % 360) };
    }

    public record struct Color(float r, float g, float b, float a);
}

namespace UnityEngine.Video
{
    public class VideoClip : Object { }

    public class VideoPlayer : Behaviour
    {
        public VideoClip clip;
        public bool isPrepared { get; private set; }
        /// <summary>
        /// Completes at once, unlike Unity, where preparing is asynchronous and isPrepared turns
        /// true later.
        /// </summary>
        public void Prepare() => isPrepared = true;
    }
}
