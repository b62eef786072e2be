// A plain stand-in for the Unity engine: it draws nothing and runs no physics. It holds only what
// src/ calls, and Engine, the scene and its frames, with which example/ plays the engine's part.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { W, A, S, D, Space, P, E }
public enum Space { Self }

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 up => new Vector2(0, 1);
    public static Vector2 right => new Vector2(1, 0);
    public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
    public static Vector2 operator -(Vector2 v) => new Vector2(-v.x, -v.y);
}

public struct Vector3
{
    public float x, y, z;
}

// Keeps the angles in degrees.
public struct Quaternion
{
    public float x, y, z;
}

public static class Time
{
    public static float deltaTime;
}

public static class Input
{
    internal static HashSet<KeyCode> held = new(), before = new();
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new GameObject { tag = original.tag, transform = new() { position = position, rotation = rotation } };
        copy.components.AddRange(original.components.Select(c => c.CopyTo(copy)));
        Engine.scene.Add(copy);
        return copy;
    }

    /// <summary>
    /// Removes the object from the scene at once, whereas Unity destroys it only after the current
    /// frame's updates.
    /// </summary>
    public static void Destroy(GameObject gameObject) => Engine.scene.Remove(gameObject);
}

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    public string tag;
    public bool activeSelf { get; private set; } = true;
    public Transform transform = new();
    public GameObject gameObject => this;
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    /// <summary>
    /// Ignores activeSelf and gives null for any unmatched tag, whereas Unity returns only active
    /// objects and throws for a tag that is not defined.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.Find(o => o.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal Component CopyTo(GameObject owner)
    {
        Component copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        return copy;
    }
}

public class MonoBehaviour : Component
{
    internal bool started;
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;

    public void Translate(float x, float y, float z)
    {
        position.x += x;
        position.y += y;
        position.z += z;
    }

    /// <summary>
    /// relativeTo is ignored and the angles are simply added, whereas Unity's Rotate with
    /// Space.Self turns about the object's local axes.
    /// </summary>
    public void Rotate(float x, float y, float z, Space relativeTo)
    {
        rotation.x += x;
        rotation.y += y;
        rotation.z += z;
    }
}

public class Animator : Component
{
    readonly Dictionary<string, int> values = new();
    public float speed = 1;
    public void SetInteger(string name, int value) => values[name] = value;
    public int GetInteger(string name) => values.GetValueOrDefault(name);
}

public class Rigidbody2D : Component
{
    public Vector2 force;
    public void AddForce(Vector2 added) => force = new Vector2(force.x + added.x, force.y + added.y);
}

// The scene, and one frame of the engine over it.
public static class Engine
{
    public static readonly List<GameObject> scene = new();

    public static void Clear()
    {
        scene.Clear();
        Input.held.Clear();
    }

    // What is instantiated during a frame starts in the next one.
    public static void Frame(float deltaTime, params KeyCode[] keys)
    {
        Time.deltaTime = deltaTime;
        Input.before = Input.held;
        Input.held = new(keys);
        List<MonoBehaviour> behaviours = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        // Only non-public Start and Update are found here, whereas Unity also calls public ones.
        void Call(MonoBehaviour b, string name) => b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, null);
        foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
        {
            b.started = true;
            Call(b, "Start");
        }
        behaviours.ForEach(b => Call(b, "Update"));
    }
}
