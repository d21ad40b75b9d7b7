// Stand-in for the Unity engine: a plain object model, frame loop and sphere physics that let the game's
// scripts run, drawing nothing. New objects start switched off; SetActive(true) wakes them once wired.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }
    /// <summary>
    /// Only a null test here; Unity also reports a destroyed object as false.
    /// </summary>
    public static implicit operator bool(Object o) => o != null;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
        // Components are shallow copies that keep their Woken and Started flags, so the clone of a
        // woken original gets no Awake or Start, unlike Unity, which runs both on the copy;
        // children are not copied.
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        copy.transform = copy.GetComponent<Transform>();
        (copy.transform.position, copy.transform.rotation) = (position, rotation);
        copy.SetActive(true);
        return copy;
    }
}

public class GameObject : Object
{
    internal List<Component> components = new();
    public string tag = "Untagged";
    public int layer;
    public Transform transform;
    public bool activeSelf { get; private set; }

    public GameObject(string name)
    {
        this.name = name;
        Engine.Objects.Add(this);
        transform = AddComponent<Transform>();
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public void SetActive(bool value)
    {
        if (value == activeSelf)
            return;
        activeSelf = value;
        // All Awakes run before any OnEnable, and OnEnable also reaches disabled behaviours,
        // unlike Unity, which pairs Awake with OnEnable per script and skips disabled ones.
        foreach (var c in components.ToList().Where(c => value && !c.Woken))
        {
            c.Woken = true;
            Engine.Call(c, "Awake");
            if (!activeSelf)
                return;
        }
        foreach (var c in components.ToList())
            Engine.Call(c, value ? "OnEnable" : "OnDisable");
    }

    public void SendMessage(string method, object value = null)
    {
        // Throws when no component has the method, where Unity logs an error.
        if (!Send(method, value))
            throw new MissingMethodException(name + " has no " + method);
    }

    internal bool Send(string method, object value) => components.ToList().Count(c => Engine.Call(c, method, value)) > 0;
}

public class Component : Object
{
    internal bool Woken, Started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public void SendMessageUpwards(string method, SendMessageOptions options)
    {
        for (var t = transform; t; t = t.parent)
            t.gameObject.Send(method, null);
    }
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
    public void Invoke(string method, float seconds) => Engine.Invokes.Add((Time.time + seconds, this, method));
    /// <summary>
    /// The routine first steps in the next frame and yielded values are ignored, whereas Unity runs
    /// to the first yield at once and honours waits such as WaitForSeconds.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) => Engine.Routines.Add(routine);
}

public class Transform : Component
{
    public Vector3 position, localScale = Vector3.one;
    public Quaternion rotation = Quaternion.identity;
    public Transform parent;
    public Transform root => parent ? parent.root : this;
    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 up => rotation * Vector3.up;
    public Vector3 right => rotation * Vector3.right;
    public void Rotate(float x, float y, float z) => rotation *= Quaternion.Euler(x, y, z);
    public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
}

// The player loop: the start calls Frame or Play, 0.02 s of game time a frame.
public static class Engine
{
    public static List<GameObject> Objects = new();
    internal static List<(float at, MonoBehaviour by, string method)> Invokes = new();
    internal static List<IEnumerator> Routines = new();
    static HashSet<(Collider, Collider)> touching = new();

    public static void Reset() => (Objects, Invokes, Routines, touching, Time.time) = (new(), new(), new(), new(), 0);

    internal static bool Call(object target, string method, object value = null)
    {
        var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length > 0 ? new[] { value } : null, null);
        return m != null;
    }

    internal static List<T> Live<T>() => Objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToList();

    static void Each(string method, Func<MonoBehaviour, bool> when = null)
    {
        foreach (var b in Live<MonoBehaviour>())
            if (b.enabled && b.gameObject.activeSelf && (when == null || when(b)))
                Call(b, method);
    }

    public static void Frame(bool releaseButton = false)
    {
        Input.buttonUp = releaseButton;
        Each("Start", b => !b.Started && (b.Started = true));
        Each("FixedUpdate");
        foreach (var r in Live<Rigidbody>().Where(r => !r.isKinematic))
            r.transform.position += r.velocity * Time.fixedDeltaTime;
        var colliders = Live<Collider>();
        // Any two live colliders whose spheres overlap send OnTriggerEnter to both sides, with no
        // Rigidbody or isTrigger needed as in Unity, and there are no exit or stay messages.
        var now = colliders.SelectMany(a => colliders.Where(b => a != b && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius).Select(b => (a, b))).ToHashSet();
        foreach (var (a, b) in now.Except(touching))
            a.gameObject.Send("OnTriggerEnter", b);
        touching = now;
        Each("Update");
        foreach (var i in Invokes.Where(i => i.at <= Time.time + 1e-4f).ToList())
        {
            Invokes.Remove(i);
            Call(i.by, i.method);
        }
        Routines.RemoveAll(r => !r.MoveNext());
        Each("LateUpdate");
        Time.time += Time.deltaTime * Time.timeScale;
    }

    public static void Play(float seconds)
    {
        for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0; n--)
            Frame();
    }
}

public struct Vector3
{
    public float x, y, z;
    public static readonly Vector3 zero = default, one = new(1, 1, 1), up = new(0, 1, 0), forward = new(0, 0, 1), right = new(1, 0, 0);
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
    internal N.Vector3 V => new(x, y, z);
    public Vector3 normalized => new(N.Vector3.Normalize(V));
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.V + b.V);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.V - b.V);
    public static Vector3 operator *(Vector3 a, float f) => new(a.V * f);
    public static Vector3 operator *(float f, Vector3 a) => a * f;
    public static float Distance(Vector3 a, Vector3 b) => (a.V - b.V).Length();
}

public struct Vector2
{
    public float x, y;
    public static implicit operator Vector2(Vector3 v) => new() { x = v.x, y = v.y };
}

public struct Quaternion
{
    internal N.Quaternion q;
    public static readonly Quaternion identity = Of(N.Quaternion.Identity);
    static Quaternion Of(N.Quaternion q) => new() { q = N.Quaternion.Normalize(q) };
    public static Quaternion operator *(Quaternion a, Quaternion b) => Of(a.q * b.q);
    public static Vector3 operator *(Quaternion a, Vector3 v) => new(N.Vector3.Transform(v.V, a.q));
    const float Degree = MathF.PI / 180;
    public static Quaternion Euler(float x, float y, float z) => Of(N.Quaternion.CreateFromYawPitchRoll(y * Degree, x * Degree, z * Degree));

    public static Quaternion FromToRotation(Vector3 from, Vector3 to)
    {
        var (a, b) = (N.Vector3.Normalize(from.V), N.Vector3.Normalize(to.V));
        float d = N.Vector3.Dot(a, b);
        var axis = N.Vector3.Cross(a, d > -0.9999f ? b : MathF.Abs(a.X) < 0.9f ? N.Vector3.UnitX : N.Vector3.UnitY);
        return Of(new N.Quaternion(axis, 1 + d));
    }

    // The shortest turn from forward: the game only reads where the result faces.
    public static Quaternion LookRotation(Vector3 forward) => FromToRotation(Vector3.forward, forward);
}

/// <summary>
/// Red here is all zeros, not Unity's (1, 0, 0, 1).
/// </summary>
public struct Color { public static readonly Color red = default; }

public struct LayerMask
{
    public int value;
    public static implicit operator LayerMask(int value) => new() { value = value };
}

public struct Ray
{
    public Vector3 origin, direction;
    public Ray(Vector3 origin, Vector3 direction) => (this.origin, this.direction) = (origin, direction);
}

public struct RaycastHit
{
    public Transform transform;
    public Vector3 point, normal;
    public float distance;
}

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

public class Collider : Component { public float radius = 0.5f; }

public class Rigidbody : Component
{
    public bool isKinematic;
    public Vector3 velocity;
}

public static class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) => Raycast(ray.origin, ray.direction, out hit, maxDistance);

    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
    {
        hit = default;
        var d = direction.normalized;
        foreach (var c in Engine.Live<Collider>())
        {
            var o = origin - c.transform.position;
            float b = N.Vector3.Dot(o.V, d.V), e = o.V.LengthSquared() - c.radius * c.radius, t = -b - MathF.Sqrt(b * b - e);
            if (e > 0 && t >= 0 && t <= maxDistance && (!hit.transform || t < hit.distance))
                hit = new RaycastHit { transform = c.transform, point = origin + d * t, normal = (o + d * t).normalized, distance = t };
        }
        return hit.transform;
    }
}

public class Camera : Behaviour
{
    public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
    public float fieldOfView = 60;
    public int cullingMask = -1;
    public float[] layerCullDistances = new float[32];
    /// <summary>
    /// Assumes a 1280 by 720 screen instead of the camera's real pixel size.
    /// </summary>
    public Vector3 ScreenToViewportPoint(Vector3 p) => new(p.x / 1280, p.y / 720, p.z);
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Random
{
    static readonly System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
    public static float Range(float min, float max) => min + (max - min) * random.NextSingle();
}

public static class Time
{
    public static float time, deltaTime = 0.02f, fixedDeltaTime = 0.02f, timeScale = 1;
}

public static class Input
{
    internal static bool buttonUp;
    public static bool multiTouchEnabled;
    public static Vector3 mousePosition;
    public static bool GetMouseButtonUp(int button) => button == 0 && buttonUp;
}

public static class Debug
{
    public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
}

public class Animator : Behaviour
{
    public string trigger;
    public void SetTrigger(string name) => trigger = name;
}

public class Animation : Behaviour { }

public class AudioClip : Object { }

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool loop, isPlaying;
    public void Play() => isPlaying = true;
}

public class Canvas : Behaviour { }
