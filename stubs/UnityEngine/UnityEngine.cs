// A plain stand-in for the Unity engine: what the scripts, example/ and tests call, and a frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public enum KeyCode { None, Space, Escape, UpArrow, DownArrow, Mouse0 }

public record struct Vector2(float x, float y)
{
    public static Vector2 zero => new();
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public override string ToString() => $"({x:0.00}, {y:0.00})";
}

public struct Quaternion
{
    public static Quaternion identity;
}

public class Object
{
    internal bool destroyed;
    bool dead => destroyed || this is Component c && c.gameObject.destroyed;

    // A destroyed Object compares equal to null.
    public static bool operator ==(Object a, Object b) => a is null || a.dead ? b is null || b.dead : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    /// <summary>
    /// Takes effect at once here, while Unity destroys after the current Update loop.
    /// </summary>
    public static void Destroy(Object obj)
    {
        obj.destroyed = true;
        Engine.objects.Remove(obj as GameObject);
    }

    /// <summary>
    /// Unlike Unity, the copy keeps the original's name without "(Clone)" and starts active even
    /// when the original is inactive; rotation is ignored.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector2 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name);
        copy.components.AddRange(original.components.Select(c => (Component)c.MemberwiseClone()));
        copy.components.ForEach(c => c.gameObject = copy);
        copy.transform.position = position;
        return copy;
    }

    public static T[] FindObjectsOfType<T>() => Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();
    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
}

public class GameObject : Object
{
    public string name;
    public bool activeSelf = true;
    internal List<Component> components = [];
    internal int stage;

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
    }

    public Transform transform = new();

    /// <summary>
    /// Only switching off sends a message here; unlike Unity, switching back on calls no OnEnable.
    /// </summary>
    public void SetActive(bool value)
    {
        if (activeSelf && !value)
        {
            Engine.Send(this, "OnDisable");
        }
        activeSelf = value;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform
{
    public Vector2 position;
}

public class MonoBehaviour : Component
{
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float gravityScale = 1;
    public void AddForce(Vector2 force) => velocity += force * 0.02f;
}

public class Collider2D : Component
{
    public bool isTrigger;
}

public class BoxCollider2D : Collider2D
{
    public Vector2 size;
}

public class AudioSource : Component
{
    /// <summary>
    /// Starts at 0 here, while Unity's AudioSource starts at 1.
    /// </summary>
    public float volume;
    public bool isPlaying;
    public void Play() => isPlaying = true;
    public void Pause() => isPlaying = false;
}

public static class Time
{
    public static float deltaTime, timeScale = 1;
}

public static class Input
{
    internal static KeyCode[] keys;
    public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
    /// <summary>
    /// The axis name is ignored: the arrows give 1 and -1 for any axis, unlike Unity's named axes.
    /// </summary>
    public static float GetAxisRaw(string axisName) => GetKeyDown(KeyCode.UpArrow) ? 1 : GetKeyDown(KeyCode.DownArrow) ? -1 : 0;
}

public static class PlayerPrefs
{
    static Dictionary<string, float> floats = [];
    public static float GetFloat(string key) => floats.GetValueOrDefault(key);
    public static void SetFloat(string key, float value) => floats[key] = value;
}

public static class Cursor
{
    public static bool visible = true;
}

public static class Application
{
    public static bool quitRequested;
    public static void Quit() => quitRequested = true;
}

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class Engine
{
    public static Action[] scenes;
    internal static List<GameObject> objects = [];
    static HashSet<(Collider2D, Collider2D)> touching = [];

    public static void Frame(params KeyCode[] keys)
    {
        if (SceneManager.pending >= 0)
        {
            objects.ToList().ForEach(Object.Destroy);
            scenes[SceneManager.active = SceneManager.pending]();
            SceneManager.pending = -1;
        }
        Input.keys = keys;
        Time.deltaTime = 0.02f * Time.timeScale;
        Send("Awake", 0);
        Send("Start", 1);
        if (Time.timeScale > 0)
        {
            Send("FixedUpdate", 2);
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
                body.transform.position += body.velocity * Time.deltaTime;
            }
            var boxes = Object.FindObjectsOfType<BoxCollider2D>();
            foreach (var (a, b) in boxes.SelectMany((a, i) => boxes.Skip(i + 1).Select(b => (a, b))))
            {
                Vector2 p = a.transform.position, q = b.transform.position;
                if (Math.Abs(p.x - q.x) * 2 >= a.size.x + b.size.x || Math.Abs(p.y - q.y) * 2 >= a.size.y + b.size.y)
                {
                    touching.Remove((a, b));
                }
                else if (touching.Add((a, b)))
                {
                    var message = a.isTrigger || b.isTrigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
                    Send(a.gameObject, message, b);
                    Send(b.gameObject, message, a);
                }
            }
        }
        Send("Update", 2);
    }

    static void Send(string message, int stage)
    {
        foreach (var target in objects.ToArray().Where(g => g.activeSelf && !g.destroyed && g.stage == stage))
        {
            target.stage = Math.Min(stage + 1, 2);
            Send(target, message);
        }
    }

    internal static void Send(GameObject target, string message, params object[] args)
    {
        foreach (var behaviour in target.components.OfType<MonoBehaviour>())
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic);
            method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
        }
    }
}
