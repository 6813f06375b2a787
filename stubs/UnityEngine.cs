// Stand-in for the Unity 3 engine's classes (UnityEngine): not Unity, only the members that the
// game's scripts in src/ call, doing what the engine does for them. The engine's own side (frames,
// input, levels, what the player sees and hears) is the stand-in class Engine, in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        /// <summary>
        /// Unity reads a name containing '/' as a path through the hierarchy. This stub has no
        /// hierarchy and compares the whole name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.active && o.name == name);
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null)
                    AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Light light { get { return GetComponent<Light>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
    }

    public sealed class Transform : Component
    {
        public Vector3 position { get; set; }
        internal Vector3 eulerAngles;

        public Vector3 forward
        {
            get
            {
                float pitch = eulerAngles.x * Mathf.Deg2Rad, yaw = eulerAngles.y * Mathf.Deg2Rad;
                return new Vector3(MathF.Sin(yaw) * MathF.Cos(pitch), -MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
            }
        }

        internal Vector3 right
        {
            get { float yaw = eulerAngles.y * Mathf.Deg2Rad; return new Vector3(MathF.Cos(yaw), 0, -MathF.Sin(yaw)); }
        }

        internal Vector3 up { get { return Vector3.Cross(forward, right); } }

        public void Rotate(float x, float y, float z)
        {
            // Unity turns the object about its own axes. This stub adds the angles to the Euler
            // values, wrapped into 0 to 360, which matches Unity only while a single angle is ever
            // changed.
            eulerAngles = new Vector3(Wrap(eulerAngles.x + x), Wrap(eulerAngles.y + y), Wrap(eulerAngles.z + z));
        }

        public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float flat = MathF.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3(Wrap(-MathF.Atan2(d.y, flat) / Mathf.Deg2Rad), Wrap(MathF.Atan2(d.x, d.z) / Mathf.Deg2Rad), 0);
        }

        static float Wrap(float degrees) { return (degrees % 360 + 360) % 360; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        internal float magnitude { get { return MathF.Sqrt(Dot(this, this)); } }
        internal Vector3 normalized { get { return this * (1 / magnitude); } }

        internal static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

        internal static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }

        public override string ToString() { return FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})"); }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public override string ToString() { return FormattableString.Invariant($"({x:0.00}, {y:0.00})"); }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public override string ToString() { return FormattableString.Invariant($"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})"); }
    }

    public struct Color
    {
        public float r, g, b, a;

        internal Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color black { get { return new Color(0, 0, 0, 1); } }
        internal static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Mathf
    {
        internal const float Deg2Rad = MathF.PI / 180;

        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
    }

    public static class Time
    {
        public static float time { get { return (float)Engine.time; } }
        public static float deltaTime { get { return Engine.deltaTime; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mousePosition; } }

        /// <summary>
        /// Only the left button (0) ever reports a release here; buttons 1 and 2 always give false,
        /// unlike in Unity.
        /// </summary>
        public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUp; }

        /// <summary>
        /// Only one key per frame can be up here, the one the host's last `key` named.
        /// </summary>
        public static bool GetKeyUp(string name) { return Engine.keyUp == name; }
    }

    public static class Screen
    {
        public static int width { get { return Engine.width; } }
        public static int height { get { return Engine.height; } }
        /// <summary>
        /// Here this is only a flag that `show` reads back; Unity hides or shows the system cursor.
        /// </summary>
        public static bool showCursor { get; set; } = true;
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }

        public static void Quit()
        {
            Engine.Write("quit", null);
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Write("log", message?.ToString()); }
    }

    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                return Engine.objects.Where(o => o.active && o.tag == "MainCamera")
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        // A 60 degree vertical field of view: the centre of the screen looks along forward.
        public Ray ScreenPointToRay(Vector3 point)
        {
            float perPixel = MathF.Tan(30 * Mathf.Deg2Rad) / (Screen.height / 2f);
            Vector3 across = transform.right * ((point.x - Screen.width / 2f) * perPixel);
            Vector3 upward = transform.up * ((point.y - Screen.height / 2f) * perPixel);
            // Unity starts this ray on the camera's near clip plane; here it starts at the
            // camera's position.
            return new Ray(transform.position, transform.forward + across + upward);
        }
    }

    // Every collider is a sphere of radius 0.5 around its object.
    public class Collider : Behaviour
    {
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, distance);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default(RaycastHit);
            Vector3 along = direction.normalized;
            foreach (var collider in Engine.objects.Where(o => o.active).SelectMany(o => o.components.OfType<Collider>()))
            {
                Vector3 toCentre = collider.transform.position - origin;
                float closest = Vector3.Dot(toCentre, along);
                float miss = Vector3.Dot(toCentre, toCentre) - closest * closest;
                if (!collider.enabled || toCentre.magnitude < 0.5f || closest < 0 || miss > 0.25f)
                    continue;
                float entry = closest - MathF.Sqrt(0.25f - miss);
                if (entry <= distance)
                {
                    distance = entry;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>
        /// Unity's AudioClip has no public constructor. Here clips are made directly with a name
        /// and a length.
        /// </summary>
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            if (enabled)
                Engine.Write("sound", name + ": " + clip.name);
        }

        public void Stop()
        {
            if (enabled)
                Engine.Write("sound", name + ": stop");
        }
    }

    public sealed class Animation : Behaviour
    {
        /// <summary>
        /// Unity plays only a clip the component holds and reports whether it did; here any name is
        /// written and nothing is returned.
        /// </summary>
        public void Play(string animation) { Engine.Write("animation", name + ": " + animation); }
    }

    public sealed class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Renderer : Behaviour
    {
        public Material material { get; } = new Material();
    }

    public sealed class MeshRenderer : Renderer
    {
    }

    public sealed class Material
    {
        internal readonly SortedDictionary<string, Vector2> offsets = new SortedDictionary<string, Vector2>();

        public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
    }

    public sealed class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class GUISkin : Object
    {
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public static class GUI
    {
        public static GUISkin skin { get; set; }
        public static Color color { get; set; } = Color.white;

        public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
            Engine.Draw(FormattableString.Invariant($"texture {image?.name} {position} {scaleMode} alpha {color.a:0.00}"));
        }
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) { Engine.Draw("area " + screenRect); }

        /// <summary>
        /// This does nothing here, unlike Unity, where it closes the area that BeginArea opened.
        /// </summary>
        public static void EndArea() { }

        public static void Box(string text) { Engine.Draw("box " + text); }

        public static void Label(string text) { Engine.Draw("label " + text); }

        /// <summary>
        /// Unity returns true when the mouse clicks inside the button. Here it returns true for a
        /// host `press` with the same text, and only for the first such button drawn in that frame,
        /// since the press is then cleared.
        /// </summary>
        public static bool Button(string text)
        {
            Engine.Draw("button " + text);
            if (Engine.pressed != text)
                return false;
            Engine.pressed = null;
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// An empty handle: nothing can wait on it here, unlike a Unity Coroutine.
    /// </summary>
    public sealed class Coroutine
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }
}
