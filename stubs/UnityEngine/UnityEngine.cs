// A stand-in for the Unity engine, not Unity's code: only what the scripts call. Triggers, but no
// gravity and no collision response.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 up => new(0, 1);
    public static Vector2 down => new(0, -1);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) =>
        (target - current).magnitude <= maxDistanceDelta ? target : current + (target - current).normalized * maxDistanceDelta;
}

public class Object
{
    /// <summary>
    /// Only null counts as false here; Unity also treats a destroyed object as false.
    /// </summary>
    public static implicit operator bool(Object exists) => exists is not null;
}

public class GameObject : Object
{
    public static List<GameObject> live = new();
    readonly List<Component> components = new();
    public string tag;
    public Transform transform { get; } = new();

    public GameObject(string tag)
    {
        this.tag = tag;
        live.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A component without the method is skipped silently here; Unity's SendMessage by
            // default logs an error when nothing on the object receives it.
            method?.Invoke(component, method.GetParameters().Length == 1 ? new[] { value } : null);
        }
    }

    public static GameObject FindGameObjectWithTag(string tag) => live.FirstOrDefault(o => o.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    // No hierarchy here: an object's children are the object alone.
    public T GetComponentInChildren<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class SpriteRenderer : Component { }

public class Transform
{
    public Vector3 position;
    // Only z is used: the turn in the plane, in degrees.
    public Vector3 eulerAngles;
    float angle => eulerAngles.z * MathF.PI / 180;
    public Vector3 right => new(MathF.Cos(angle), MathF.Sin(angle), 0);
    public Vector3 up => new(-MathF.Sin(angle), MathF.Cos(angle), 0);
    public void Translate(Vector3 translation) => position = position + right * translation.x + up * translation.y;
}

public enum ForceMode2D { Impulse }

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public Vector2 position => transform.position;
    /// <summary>
    /// The mode and any mass are ignored and the force is added straight to velocity, which matches
    /// Unity's Impulse only for a body of mass 1.
    /// </summary>
    public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new(velocity.x + force.x, velocity.y + force.y);
}

// An axis-aligned box centred on its transform's position.
public class Collider2D : Component
{
    public Vector2 size = new(1, 1);
    public bool isTrigger;
}

public static class Physics2D
{
    static HashSet<(Collider2D, Collider2D)> overlapping = new();

    static List<Collider2D> Colliders() => GameObject.live.Select(o => o.GetComponent<Collider2D>()).Where(c => c).ToList();

    // Distance along one axis from a point to a box, 0 inside it.
    static float Gap(float point, float centre, float size) => MathF.Max(MathF.Abs(point - centre) - size / 2, 0);

    static bool Overlap(Collider2D a, Collider2D b) =>
        MathF.Abs(a.transform.position.x - b.transform.position.x) < (a.size.x + b.size.x) / 2
        && MathF.Abs(a.transform.position.y - b.transform.position.y) < (a.size.y + b.size.y) / 2;

    public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) => Colliders().Where(c =>
        new Vector3(Gap(point.x, c.transform.position.x, c.size.x), Gap(point.y, c.transform.position.y, c.size.y), 0).magnitude <= radius).ToArray();

    public static void Simulate(float step)
    {
        List<Collider2D> colliders = Colliders();
        var now = new HashSet<(Collider2D, Collider2D)>(from a in colliders from b in colliders
            where a != b && (a.isTrigger || b.isTrigger) && Overlap(a, b) select (a, b));
        foreach (var (collider, other) in now)
        {
            // Unity sends OnTriggerEnter2D when an overlap begins; this stub never does and sends
            // Stay from that first frame on.
            collider.gameObject.SendMessage("OnTriggerStay2D", other);
        }
        foreach (var (collider, other) in overlapping.Except(now))
        {
            collider.gameObject.SendMessage("OnTriggerExit2D", other);
        }
        overlapping = now;
    }
}

public static class Input
{
    // Set by the host.
    public static Dictionary<string, float> axes = new();
    public static HashSet<string> pressed = new();
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0;
    public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
}

public static class Time
{
    /// <summary>
    /// Fixed here; in Unity, deltaTime outside FixedUpdate is the last frame's length and varies.
    /// </summary>
    public static float deltaTime => 0.02f;
}
