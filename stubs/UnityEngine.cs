// A plain stand-in for the Unity engine, not Unity: only what src/ and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
}

public record struct Vector2(float x, float y);

public struct Quaternion { public static Quaternion identity => default; }

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
    public static float Sin(float f) => (float)Math.Sin(f);
}

public static class Random
{
    static readonly System.Random random = new();
    /// <summary>
    /// Max is never returned here, because NextDouble stays below 1, while Unity's float Range
    /// includes max.
    /// </summary>
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Time { public static float deltaTime, time, timeScale = 1; }

public record WaitForSeconds(float seconds);

public class Object
{
    // The object leaves the scene at the end of the frame.
    public static void Destroy(Object obj) => ((GameObject)obj).destroyed = true;

    /// <summary>
    /// The rotation argument is ignored here, unlike Unity, which gives the copy that rotation.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject { tag = original.tag };
        foreach (var component in original.components.Skip(1))
        {
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        copy.transform.position = position;
        return copy;
    }
}

public class GameObject : Object
{
    public string tag;
    public Transform transform;
    public bool activeSelf { get; private set; } = true;
    internal bool destroyed;
    internal readonly List<Component> components = new();

    // A new object joins the scene.
    public GameObject()
    {
        transform = AddComponent<Transform>();
        PlayerLoop.scene.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    /// <summary>
    /// Any tag that no active object carries gives null in this stub, while Unity throws for a tag
    /// that is not defined.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => PlayerLoop.scene.Find(g => g.activeSelf && g.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public void Translate(Vector3 translation) => position = position + translation;
}

// A box of this size around the object's position.
public class Collider : Component { public Vector3 size = new(1, 1, 1); }

public class Renderer : Component { public Material material = new(); }

public class Material { public Vector2 mainTextureOffset; }

public class MonoBehaviour : Component
{
    /// <summary>
    /// Returns nothing here, while Unity's StartCoroutine returns a Coroutine.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(this, routine);
}

// The scene's objects, and the engine's player loop: Frame plays one frame.
public static class PlayerLoop
{
    public static readonly List<GameObject> scene = new();
    static List<(MonoBehaviour owner, IEnumerator routine, float until)> routines = new();
    static HashSet<(Collider, Collider)> touching = new();
    static readonly HashSet<MonoBehaviour> started = new();

    public static void Frame(float seconds)
    {
        Time.deltaTime = seconds * Time.timeScale;
        Time.time += Time.deltaTime;
        foreach (var script in Scripts().Where(started.Add)) Send(script, "Start");
        foreach (var script in Scripts()) Send(script, "Update");

        // A routine stops with its object and resumes once its wait has run out.
        var waiting = routines;
        routines = new();
        foreach (var r in waiting)
            if (scene.Contains(r.owner.gameObject) && r.owner.gameObject.activeSelf)
                if (Time.time < r.until) routines.Add(r); else Resume(r.owner, r.routine);

        var colliders = scene.Where(g => g.activeSelf).Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToList();
        var now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < colliders.Count; i++)
            for (int j = 0; j < colliders.Count; j++)
                if (i != j && Overlap(colliders[i], colliders[j])) now.Add((colliders[i], colliders[j]));
        foreach (var (a, b) in now.Except(touching)) Touch(a, b, "OnTriggerEnter");
        foreach (var (a, b) in touching.Except(now)) Touch(a, b, "OnTriggerExit");
        touching = now;
        scene.RemoveAll(g => g.destroyed);
    }

    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext()) routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    static List<MonoBehaviour> Scripts() => scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

    static bool Overlap(Collider a, Collider b)
    {
        Vector3 p = a.transform.position, q = b.transform.position;
        return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y
            && Math.Abs(p.z - q.z) * 2 < a.size.z + b.size.z;
    }

    // Tells the scripts on a that it touches b, or has stopped touching it.
    static void Touch(Collider a, Collider b, string message)
    {
        foreach (var script in a.gameObject.components.OfType<MonoBehaviour>()) Send(script, message, b);
    }

    // Messages are found by name, private or not.
    static void Send(MonoBehaviour script, string message, params object[] args) =>
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
}
