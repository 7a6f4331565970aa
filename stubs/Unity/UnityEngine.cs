/*
 * Stand-in for the Unity engine (UnityEngine), which can't be had here: plain types with only the
 * members the scripts call. Nothing renders; Host.cs drives frames and coroutines as the engine would.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using Matrix4x4 = System.Numerics.Matrix4x4;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideAndDontSave = 61 }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    public class Object
    {
        public string name;
        public HideFlags hideFlags;
        bool destroyed;

        static bool Alive(Object o) => !(o is null) && !o.destroyed;

        // As in Unity, a destroyed object tests false and equals null.
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => (!Alive(a) && !Alive(b)) || ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// This stub only flags the object, so it stays in its GameObject's component list and in
        /// the host's behaviours. Unity removes it.
        /// </summary>
        public static void DestroyImmediate(Object o)
        {
            if (!(o is null)) o.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        // Deactivating stops the coroutines of the object's behaviours and calls their OnDisable.
        public void SetActive(bool value)
        {
            // Unlike Unity, activating calls no OnEnable here, and deactivating touches only this
            // object's behaviours, not its children's.
            if (activeSelf == value) return;
            activeSelf = value;
            if (!value)
                foreach (var b in components.OfType<MonoBehaviour>().ToArray()) b.Disable();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            if (c is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(c);
            // Unity calls Awake and OnEnable during AddComponent. This stub calls neither, and
            // Start waits for the host's next frame.
            if (c is MonoBehaviour b) Host.Current.Add(b);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        Transform parentTransform;

        // As in Unity, a new parent keeps the world pose, so the local values are worked out anew
        // (the angles as an equal rotation, in Unity's z, x, y order).
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var local = World;
                if (value != null && Matrix4x4.Invert(value.World, out var inverse)) local *= inverse;
                parentTransform = value;
                Matrix4x4.Decompose(local, out var scale, out var rotation, out var position);
                var r = Matrix4x4.CreateFromQuaternion(rotation);
                localPosition = new Vector3(position.X, position.Y, position.Z);
                localEulerAngles = new Vector3(Degrees(MathF.Asin(Math.Clamp(-r.M32, -1f, 1f))), Degrees(MathF.Atan2(r.M31, r.M33)), Degrees(MathF.Atan2(r.M12, r.M22)));
                localScale = new Vector3(scale.X, scale.Y, scale.Z);
            }
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (worldPositionStays) this.parent = parent;
            else parentTransform = parent;
        }

        Matrix4x4 World
        {
            get
            {
                var local = Matrix4x4.CreateScale(localScale.x, localScale.y, localScale.z)
                    * Matrix4x4.CreateFromYawPitchRoll(Radians(localEulerAngles.y), Radians(localEulerAngles.x), Radians(localEulerAngles.z))
                    * Matrix4x4.CreateTranslation(localPosition.x, localPosition.y, localPosition.z);
                return parentTransform == null ? local : local * parentTransform.World;
            }
        }

        static float Radians(float degrees) => degrees * MathF.PI / 180f;
        static float Degrees(float radians) => radians * 180f / MathF.PI;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
        /// <summary>
        /// Always based at (0, 0). In Unity, rect's x and y depend on the pivot.
        /// </summary>
        public Rect rect => new Rect(0f, 0f, sizeDelta.x, sizeDelta.y);
    }

    public class Camera : Component { }

    public class MonoBehaviour : Component
    {
        internal object Call(string method)
        {
            for (var t = GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (m != null) return m.Invoke(this, null);
            }
            return null;
        }

        internal void Disable()
        {
            Host.Current.StopAll(this);
            Call("OnDisable");
        }

        public void StartCoroutine(IEnumerator routine) => Host.Current.Begin(this, routine);
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));
        public void StopCoroutine(IEnumerator routine) => Host.Current.Stop(this, routine);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Debug
    {
        // Where Log writes; standard output when not set (a test sets its own per thread).
        [ThreadStatic] public static TextWriter output;

        public static void Log(object message) => (output ?? Console.Out).WriteLine(message);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A yield instruction that is done once constructed: the GET finishes before the coroutine
    // resumes. HttpClient honours http_proxy unless the host sets its own proxy.
    public class WWW : IEnumerator
    {
        public readonly string text = "";

        /// <summary>
        /// The download blocks inside the constructor, and any failure leaves text empty. Unity's
        /// WWW downloads in the background and reports an error.
        /// </summary>
        public WWW(string url)
        {
            var handler = new HttpClientHandler();
            if (Host.Current.proxy != null) handler.Proxy = Host.Current.proxy;
            using var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
            try { text = client.GetStringAsync(url).GetAwaiter().GetResult(); }
            catch (Exception) { }
        }

        object IEnumerator.Current => null;
        bool IEnumerator.MoveNext() => false;
        void IEnumerator.Reset() { }
    }

    public class Shader : Object { }

    public class Material : Object
    {
        public readonly Shader shader;
        public Material(Shader shader) { this.shader = shader; }
    }

    public class RenderTexture : Object { }

    public static class Graphics
    {
        // Renderer stand-in: draws nothing.
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { }
    }
}
