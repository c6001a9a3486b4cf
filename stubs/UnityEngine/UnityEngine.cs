// A plain stand-in for the Unity engine, not the engine: only the members that src/, the start and
// the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    // Copies a GameObject, without its components.
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        if (original is not GameObject g) throw new ArgumentException("original is null");
        GameObject copy = new GameObject(g.name + "(Clone)");
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return (T)(Object)copy;
    }

    // A destroyed GameObject leaves its parent.
    public static void Destroy(Object obj)
    {
        if (obj is GameObject g) g.transform.parent = null;
    }
}

public class GameObject : Object
{
    public readonly Transform transform;
    readonly List<Component> components = new List<Component>();

    public GameObject() { transform = new Transform { gameObject = this }; }

    public GameObject(string name) : this() { this.name = name; }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    // Calls methodName, public or private, on each component that has one: how the engine runs
    // Start and Update.
    public void SendMessage(string methodName)
    {
        foreach (Component c in components.ToList())
            c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Transform : Component, IEnumerable
{
    public Vector3 position;
    public Quaternion rotation;
    readonly List<Transform> children = new List<Transform>();
    Transform parentTransform;

    // Setting it moves this transform into the new parent's children.
    public Transform parent
    {
        get => parentTransform;
        set
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }
    }

    // Walks a copy, so children can be destroyed while walking them.
    public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
}

public enum CameraClearFlags { Skybox, SolidColor }

public class Camera : Component
{
    public CameraClearFlags clearFlags;
    public Color backgroundColor;
}

public record struct Color(float r, float g, float b, float a)
{
    public float r = r, g = g, b = b, a = a;
    public static Color red => new Color(1, 0, 0, 1);
    public static Color blue => new Color(0, 0, 1, 1);

    // t is held to 0..1.
    public static Color Lerp(Color from, Color to, float t)
    {
        t = Math.Clamp(t, 0, 1);
        return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
    }
}

public static class Mathf
{
    // Runs 0 to length and back again.
    public static float PingPong(float t, float length) => length - Math.Abs(t % (length * 2) - length);
}

public static class Time
{
    // Seconds; the start advances it.
    public static float time;
}

public static class Input
{
    // The key the start presses in this frame.
    public static string pressed;
    public static bool GetKeyDown(string name) => name == pressed;
}

public static class Random
{
    static readonly System.Random random = new System.Random();

    // max is excluded.
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Resources
{
    static readonly string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
    // Read once, since every tile drawn loads one.
    static readonly string[] files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);

    public static Object Load(string path) => Load<GameObject>(path);

    // A new object named after the file under Resources whose path without its extension is path,
    // ignoring case; null where there is none.
    public static T Load<T>(string path) where T : Object, new()
    {
        string file = files.FirstOrDefault(f => Path.ChangeExtension(Path.GetRelativePath(folder, f), null).Equals(path, StringComparison.OrdinalIgnoreCase));
        return file == null ? null : new T { name = Path.GetFileNameWithoutExtension(file) };
    }
}

public record struct Vector2Int(int x, int y) { public int x = x, y = y; }

public record struct Vector3(float x, float y, float z) { public float x = x, y = y, z = z; }

public record struct Vector3Int(int x, int y, int z) { public int x = x, y = y, z = z; }

public struct Quaternion { }
