// A plain stand-in for the Unity engine: the members that src/ calls, and Engine, a small frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public static Vector3 operator *(float f, Vector3 a) => a * f;
    public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

public record struct Vector2(float x, float y)
{
    public static Vector2 operator *(Vector2 a, float f) => new(a.x * f, a.y * f);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

// In 2D, an angle in degrees about z.
public record struct Quaternion(float angle) { public static Quaternion identity => new(); }

public record struct Bounds(Vector3 center, Vector3 size)
{
    public Vector3 min => center - size * 0.5f;
    public Vector3 max => center + size * 0.5f;
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
}

public static class Random
{
    static System.Random random = new();
    public static float value => random.NextSingle();
    public static int Range(int min, int max) => random.Next(min, max);
    public static float Range(float min, float max) => min + value * (max - min);
}

public static class Time { public static float time, deltaTime, smoothDeltaTime; }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public enum KeyCode { A, D, S, W }

public static class Input
{
    public static HashSet<string> keys = new();
    public static Dictionary<string, float> axes = new();
    public static Vector3 mousePosition;
    public static bool GetKey(string name) => keys.Contains(name);
    public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLower());
    /// <summary>
    /// An axis that has not been set gives 0 here, unlike Unity, which throws for an axis that is
    /// not set up.
    /// </summary>
    public static float GetAxis(string name) => axes.GetValueOrDefault(name);
}

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
        clone.transform = new Transform { position = position, rotation = rotation, localScale = original.transform.localScale };
        clone.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        clone.components.ForEach(c => c.gameObject = clone);
        return Engine.Add(clone);
    }

    public static void Destroy(GameObject g) => Engine.destroyed.Add(g);
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform = new();
    public List<Component> components = new();
    public GameObject(string name) { this.name = name; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
}

// No parenting; turns and moves are about z and in world space.
public class Transform
{
    public Vector3 position, localScale = new(1, 1, 1);
    public Quaternion rotation;
    public Vector3 localPosition { get => position; set => position = value; }
    public Vector3 eulerAngles { get => new(0, 0, rotation.angle); set => rotation.angle = value.z; }
    public Vector3 up => new(-MathF.Sin(rotation.angle / Mathf.Rad2Deg), MathF.Cos(rotation.angle / Mathf.Rad2Deg), 0);
    public Vector3 forward => new(0, 0, 1);
    /// <summary>
    /// The axis is ignored and the angle always adds to z, unlike Unity, which turns about the
    /// given axis.
    /// </summary>
    public void Rotate(Vector3 axis, float angle) => rotation.angle += angle;
    public void Translate(Vector3 v) => position += v;
}

// A unit sprite, and a box of its size, scaled by the transform.
public class Renderer : Component
{
    public Bounds bounds => new(transform.position, transform.localScale);
}

public class Collider2D : Component
{
    public Bounds bounds => new(transform.position, transform.localScale);
}

// A pixel is a world unit; the screen's corner is the view's bottom left.
public class Camera : Component
{
    /// <summary>
    /// The aspect is a fixed field here, unlike Unity, which derives it from the screen's width and
    /// height.
    /// </summary>
    public float orthographicSize = 5, aspect = 1;
    public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera")?.GetComponent<Camera>();
    public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + p - new Vector3(orthographicSize * aspect, orthographicSize, 0);
}

public static class Resources
{
    public static Dictionary<string, Object> assets = new();
    public static T Load<T>(string path) where T : Object => assets.GetValueOrDefault(path) as T;
}

public static class Engine
{
    public static List<GameObject> objects = new(), destroyed = new();
    public static List<(MonoBehaviour behaviour, string method, float time)> invokes = new();
    static HashSet<object> started = new(), touching = new();

    public static void Clear()
    {
        objects.Clear(); invokes.Clear(); started.Clear(); touching.Clear();
    }

    public static GameObject Add(GameObject g)
    {
        objects.Add(g);
        Behaviours(g).ForEach(b => Send(b, "Awake"));
        return g;
    }

    public static void Step(float dt)
    {
        Time.time += dt;
        Time.deltaTime = Time.smoothDeltaTime = dt;
        var behaviours = objects.SelectMany(Behaviours).ToList();
        foreach (var b in behaviours) if (started.Add(b)) Send(b, "Start");
        // FixedUpdate runs exactly once per Step whatever dt is, unlike Unity, which runs it on a
        // fixed timestep, zero or more times per frame.
        foreach (var b in behaviours) Send(b, "FixedUpdate");
        foreach (var b in behaviours) Send(b, "Update");
        var due = invokes.FindAll(i => i.time <= Time.time);
        invokes.RemoveAll(due.Contains);
        due.ForEach(i => Send(i.behaviour, i.method));
        var colliders = objects.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
        // Any two overlapping Collider2D send OnTriggerEnter2D, with no Rigidbody2D or isTrigger
        // needed, unlike Unity, which needs a Rigidbody2D on one of them and isTrigger set.
        foreach (var a in colliders)
            foreach (var c in colliders.Where(c => c != a))
                if (!Overlap(a.bounds, c.bounds)) touching.Remove((a, c));
                else if (touching.Add((a, c))) Behaviours(a.gameObject).ForEach(b => Send(b, "OnTriggerEnter2D", c));
        objects.RemoveAll(destroyed.Contains);
        invokes.RemoveAll(i => destroyed.Contains(i.behaviour.gameObject));
        destroyed.Clear();
    }

    static bool Overlap(Bounds a, Bounds b) =>
        a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;

    static List<MonoBehaviour> Behaviours(GameObject g) => g.components.OfType<MonoBehaviour>().ToList();

    static void Send(MonoBehaviour b, string method, params object[] args) =>
        b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
}
