// A plain stand-in for the Unity engine: what the game's scripts call, plus the frame loop.
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y);

public enum KeyCode { Space, Mouse0 }

public class GameObject
{
    public string name;
    public readonly Transform transform = new();
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}

public class Transform
{
    public Vector2 position;
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));
}

public class Rigidbody2D : Component
{
    public float gravityScale = 1;
    public Vector2 velocity;

    // Unity's default mode, on a mass of 1 over a step of 0.02 s
    public void AddForce(Vector2 force)
    {
        velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
    }
}

// A box of 1 by 1 around its object's position
public class Collider2D : Component
{
}

// Play records the sound as played in this frame; its clip is a blank 1 s
public class AudioSource : Component
{
    public static readonly List<AudioSource> played = new();
    float end;

    public bool isPlaying => Time.time < end;

    public void Play()
    {
        played.Add(this);
        end = Time.time + 1;
    }
}

public static class Time
{
    public static float deltaTime, time;
}

public static class Input
{
    internal static KeyCode[] keysDown;

    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public static class Random
{
    static readonly System.Random random = new();

    // Either order of the bounds gives a value between them
    public static float Range(float min, float max) => min + (max - min) * random.NextSingle();
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new();

    public static void SetInt(string key, int value) => ints[key] = value;

    public static int GetInt(string key) => ints.GetValueOrDefault(key);
}

public static class Engine
{
    public static readonly List<GameObject> objects = new();
    internal static readonly List<(float time, MonoBehaviour script, string method)> invokes = new();
    static readonly HashSet<(Collider2D, Collider2D)> touching = new();
    static readonly HashSet<MonoBehaviour> started = new();
    internal static bool inFrame;

    // Runs a frame of the loaded scene with the keys pressed down in it
    public static void Frame(float deltaTime, params KeyCode[] keys)
    {
        inFrame = true;
        Time.time += Time.deltaTime = deltaTime;
        Input.keysDown = keys;
        AudioSource.played.Clear();
        var components = objects.SelectMany(o => o.components).ToList();
        var scripts = components.OfType<MonoBehaviour>().ToList();
        scripts.Where(started.Add).ToList().ForEach(s => Send(s, "Start"));
        scripts.ForEach(s => Send(s, "Update"));
        foreach (var body in components.OfType<Rigidbody2D>())
        {
            body.velocity.y -= 9.81f * body.gravityScale * deltaTime;
            body.transform.position.x += body.velocity.x * deltaTime;
            body.transform.position.y += body.velocity.y * deltaTime;
        }
        // Both objects hear of two boxes that begin to overlap
        var colliders = components.OfType<Collider2D>().ToList();
        foreach (var a in colliders)
        {
            foreach (var b in colliders)
            {
                Vector2 p = a.transform.position, q = b.transform.position;
                if (a == b || Math.Abs(p.x - q.x) >= 1 || Math.Abs(p.y - q.y) >= 1)
                {
                    touching.Remove((a, b));
                }
                else if (touching.Add((a, b)))
                {
                    a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => Send(s, "OnTriggerEnter2D", b));
                }
            }
        }
        foreach (var call in invokes.Where(c => c.time <= Time.time).ToList())
        {
            invokes.Remove(call);
            Send(call.script, call.method);
        }
        inFrame = false;
        SceneManagement.SceneManager.Apply();
    }

    // Unity sends messages by name to private methods
    static void Send(MonoBehaviour script, string method, params object[] args)
    {
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, args);
    }
}
