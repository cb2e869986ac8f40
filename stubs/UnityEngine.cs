// Stand-in for the Unity engine's UnityEngine namespace, as Unity 5.3 has it: only the types and members that the
// game's scripts use. Host, the one class that Unity does not have, does the engine's part:
// frames, coroutines, input, physics messages and the build's scene list. There is no renderer, sound device or
// navmesh: GUI.Box draws nothing, AudioSource and Application print what a device would do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { Escape = 27 }
public enum TouchPhase { Began }
public enum WrapMode { Once = 1, Loop = 2 }
public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public float magnitude => (float)Math.Sqrt(Dot(this, this));
    public Vector3 normalized => this * (1 / magnitude);
}

public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    // Unity turns about z, then x, then y.
    public static Quaternion Euler(float x, float y, float z) => Axis(Vector3.up, y) * Axis(Vector3.right, x) * Axis(Vector3.forward, z);
    static Quaternion Axis(Vector3 a, float degrees)
    {
        float s = (float)Math.Sin(degrees * Math.PI / 360);
        return new Quaternion(a.x * s, a.y * s, a.z * s, (float)Math.Cos(degrees * Math.PI / 360));
    }
    internal Quaternion inverse => new Quaternion(-x, -y, -z, w);
    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * q.inverse;
        return new Vector3(r.x, r.y, r.z);
    }
}

// Kept as its translation, rotation and scale, which is all that TRS makes.
public struct Matrix4x4
{
    Vector3 t, s;
    Quaternion r;
    public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { t = pos, r = q, s = s };
    internal Vector3 Unmap(Vector3 p)
    {
        Vector3 v = r.inverse * (p - t);
        return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
    }
}

public struct Rect
{
    public float x, y, width, height;
    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    public bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
}

public struct Bounds
{
    public Vector3 center, size;
    public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    public Vector3 extents => size * 0.5f;
    public bool Intersects(Bounds b) => Math.Abs(center.x - b.center.x) <= extents.x + b.extents.x
        && Math.Abs(center.y - b.center.y) <= extents.y + b.extents.y && Math.Abs(center.z - b.center.z) <= extents.z + b.extents.z;
}

// The side that the normal points to is inside.
public struct Plane
{
    public Vector3 normal;
    public float distance;
    public Plane(Vector3 inNormal, Vector3 inPoint) { normal = inNormal.normalized; distance = -Vector3.Dot(normal, inPoint); }
}

public static class GeometryUtility
{
    // Left, right, bottom, top, near, far, each facing into the camera's view.
    public static Plane[] CalculateFrustumPlanes(Camera camera)
    {
        Quaternion q = camera.transform.rotation;
        Vector3 p = camera.transform.position, f = q * Vector3.forward, r = q * Vector3.right, u = q * Vector3.up;
        float v = (float)Math.Tan(camera.fieldOfView * Math.PI / 360), h = v * camera.aspect;
        return new[] { new Plane(r + f * h, p), new Plane(f * h - r, p), new Plane(u + f * v, p), new Plane(f * v - u, p),
            new Plane(f, p + f * camera.nearClipPlane), new Plane(f * -1, p + f * camera.farClipPlane) };
    }

    public static bool TestPlanesAABB(Plane[] planes, Bounds b) => planes.All(pl => Vector3.Dot(pl.normal, b.center) + pl.distance
        + Math.Abs(pl.normal.x) * b.extents.x + Math.Abs(pl.normal.y) * b.extents.y + Math.Abs(pl.normal.z) * b.extents.z >= 0);
}

public class Object
{
    public virtual string name { get; set; }

    public static void Destroy(Object obj)
    {
        // Destroy takes effect at once here: the object leaves the list straight away, so Find and
        // FindObjectsOfType miss it within the same frame. Unity waits until after the current
        // Update loop.
        if (obj is GameObject g) { GameObject.all.Remove(g); g.on = false; }
        else if (obj is Component c) c.gameObject.components.Remove(c);
    }

    public static T[] FindObjectsOfType<T>() where T : Object =>
        GameObject.all.Where(g => g.on).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
}

public class GameObject : Object
{
    internal static readonly List<GameObject> all = new List<GameObject>();
    internal readonly List<Component> components = new List<Component>();
    internal bool on = true;

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        all.Add(this);
        transform = AddComponent<Transform>();
        foreach (Type t in components) AddComponent(t);
    }

    public Transform transform { get; }
    public GameObject gameObject => this;
    public bool active => on;
    public void SetActive(bool value) => on = value;
    public static GameObject Find(string name) => all.FirstOrDefault(g => g.on && g.name == name);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    /// <summary>
    /// No Awake is called here, so scripts only get Start from Host.Frame; Unity calls Awake as the
    /// component is added to an active object.
    /// </summary>
    public Component AddComponent(Type type)
    {
        var c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        return c;
    }

    // Calls the method on every MonoBehaviour of the object, without the value where it takes none.
    public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
    {
        bool received = false;
        foreach (var b in components.OfType<MonoBehaviour>().ToList()) received |= Host.Call(b, methodName, value);
        if (!received && options == SendMessageOptions.RequireReceiver) Debug.Log("SendMessage " + methodName + " has no receiver!");
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public void Translate(Vector3 translation) => position = position + rotation * translation;

    public void LookAt(Transform target)
    {
        Vector3 d = target.position - position;
        double yaw = Math.Atan2(d.x, d.z), pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
        rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;
    public void StartCoroutine(IEnumerator routine) => Host.Resume(new Host.Routine { owner = this, body = routine });
    public void StopAllCoroutines() => Host.routines.RemoveAll(r => r.owner == this);
    public static void print(object message) => Debug.Log(message);
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class Collider : Component
{
    public bool isTrigger;
    public Vector3 size = Vector3.one;
    public Bounds bounds => new Bounds(transform.position, size);
}

public class Collision
{
    public Collider collider;
}

// Goes straight to its destination: there is no navmesh.
public class NavMeshAgent : Behaviour
{
    public float speed = 3.5f;
    internal Vector3? destination;
    public bool SetDestination(Vector3 target) { destination = target; return true; }
}

public class Camera : Behaviour
{
    /// <summary>
    /// aspect stays at 800/480 after Screen.SetResolution; a Unity camera follows the screen's
    /// aspect by default.
    /// </summary>
    public float fieldOfView = 60, aspect = 800f / 480, nearClipPlane = 0.3f, farClipPlane = 1000;
}

public class AudioClip : Object { }
public class AudioListener : Behaviour { }

public class AudioSource : Behaviour
{
    public bool mute;
    public AudioClip clip;
    public void Play() => Debug.Log("play " + clip?.name);
    public void PlayOneShot(AudioClip clip) => Debug.Log("play " + clip?.name);
}

public class Animation : Behaviour
{
    public WrapMode wrapMode;
    /// <summary>
    /// Play marks a name as playing with no clip behind it, and it stays so until Stop or another
    /// Play; in Unity, a clip that does not loop stops playing at its end.
    /// </summary>
    string playing;
    public void Play(string animation) => playing = animation;
    public void Stop() => playing = null;
    public bool IsPlaying(string name) => playing == name;
}

public class GUIStyle { }

public static class GUI
{
    public static Matrix4x4 matrix;
    public static void Box(Rect position, string text, GUIStyle style) { }
    /// <summary>
    /// True in any frame whose click point, mapped back through GUI.matrix, lies in the rect;
    /// Unity's button fires on the mouse release that follows a press on it.
    /// </summary>
    public static bool Button(Rect position, string text, GUIStyle style) => Host.click.HasValue && position.Contains(matrix.Unmap(Host.click.Value));
}

public static class Screen
{
    public static int width { get; private set; } = 800;
    public static int height { get; private set; } = 480;
    /// <summary>
    /// The new size holds at once; Unity applies a resolution change when the current frame ends.
    /// </summary>
    public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
}

public static class Time
{
    public static float timeScale = 1;
    /// <summary>
    /// A fixed 0.02 s per frame, scaled, so 50 frames make one second at time scale 1 and time
    /// stands still at 0; Unity measures the real frame time.
    /// </summary>
    public static float deltaTime => Host.step * timeScale;
}

public struct Touch
{
    public TouchPhase phase;
}

public static class Input
{
    public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
    /// <summary>
    /// Only button 0, and only in the frame a click was given; Unity reports each button for as
    /// long as it is held.
    /// </summary>
    public static bool GetMouseButton(int button) => button == 0 && Host.click.HasValue;
    public static int touchCount => Host.touches.Length;
    public static Touch GetTouch(int index) => Host.touches[index];
}

public static class PlayerPrefs
{
    /// <summary>
    /// Only ints, kept in memory until Host.Reset; Unity keeps them on disk.
    /// </summary>
    static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
    public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
    public static void SetInt(string key, int value) => ints[key] = value;
    public static void DeleteAll() => ints.Clear();
}

public static class Application
{
    public static string loadedLevelName { get; internal set; } = Host.scenes[0];
    public static void LoadLevel(int index) => LoadLevel(Host.scenes[index]);
    /// <summary>
    /// Only the name changes: no object is destroyed or created, unlike Unity, which replaces the
    /// scene's objects with those of the loaded scene.
    /// </summary>
    public static void LoadLevel(string name) { loadedLevelName = name; Debug.Log("LoadLevel " + name); }
    public static void Quit() => Debug.Log("Quit: the app closes");
    public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

// The engine's part: what Unity does around the scripts.
public static class Host
{
    internal class Routine { internal MonoBehaviour owner; internal IEnumerator body; internal float at; }

    // The build's scenes: the menu at 0, then L01 to L10 at 1 to 10.
    public static readonly string[] scenes = { "Menu", "L01", "L02", "L03", "L04", "L05", "L06", "L07", "L08", "L09", "L10" };
    internal const float step = 0.02f;
    internal static readonly List<Routine> routines = new List<Routine>();
    internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
    internal static Vector3? click;
    internal static Touch[] touches = new Touch[0];
    static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
    static float time;

    // A new game: no objects, nothing saved, the menu scene loaded.
    public static void Reset()
    {
        GameObject.all.Clear();
        routines.Clear();
        touching.Clear();
        PlayerPrefs.DeleteAll();
        Application.loadedLevelName = scenes[0];
        Screen.SetResolution(800, 480, true);
        Time.timeScale = 1;
        time = 0;
    }

    // Input for the next frame. Screen points are in pixels from the top left, as GUI has them.
    public static void Press(KeyCode key) => keys.Add(key);
    public static void Click(float x, float y) => click = new Vector3(x, y, 0);
    public static void Touch() => touches = new[] { new Touch { phase = TouchPhase.Began } };

    public static void Frame(int count = 1)
    {
        for (int n = 0; n < count; n++)
        {
            List<MonoBehaviour> live = Live();
            foreach (var b in live.Where(b => !b.started))
                if (b.enabled && b.gameObject.on) { b.started = true; Call(b, "Start", null); }
            foreach (var b in live)
                if (b.started && b.enabled && b.gameObject.on) Call(b, "Update", null);
            routines.RemoveAll(r => !r.owner.gameObject.on);
            foreach (var r in routines.Where(r => r.at <= time).ToList())
                if (routines.Remove(r)) Resume(r);
            MoveAgents();
            Touching();
            foreach (var b in Live())
            {
                GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
                Call(b, "OnGUI", null);
            }
            time += Time.deltaTime;
            keys.Clear();
            click = null;
            touches = new Touch[0];
        }
    }

    static List<MonoBehaviour> Live() => Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToList();

    internal static void Resume(Routine r)
    {
        if (!r.body.MoveNext()) return;
        r.at = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
        routines.Add(r);
    }

    static void MoveAgents()
    {
        foreach (var a in Object.FindObjectsOfType<NavMeshAgent>().Where(a => a.enabled && a.destination.HasValue))
        {
            Vector3 to = a.destination.Value, d = to - a.transform.position;
            float s = a.speed * Time.deltaTime;
            a.transform.position = d.magnitude <= s ? to : a.transform.position + d.normalized * s;
        }
    }

    // Each object whose collider begins to overlap another's gets OnTriggerEnter, or OnCollisionEnter where neither is a trigger.
    static void Touching()
    {
        Collider[] colliders = Object.FindObjectsOfType<Collider>();
        foreach (var a in colliders)
            foreach (var b in colliders)
            {
                if (a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds)) { touching.Remove((a, b)); continue; }
                if (!touching.Add((a, b))) continue;
                if (a.isTrigger || b.isTrigger) a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                else a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
            }
    }

    internal static bool Call(MonoBehaviour b, string method, object value)
    {
        MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (m == null) return false;
        m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        return true;
    }
}
