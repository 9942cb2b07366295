// Stand-in for the Unity engine, not the engine: only the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class SerializeField : Attribute
{
}

public struct Vector3
{
    public float x, y, z;
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}

public class GameObject
{
    public string tag;
    public bool activeSelf = true;
    public List<Component> components = new List<Component>();
    public Transform transform;

    public GameObject()
    {
        transform = new Transform { gameObject = this };
    }

    public GameObject gameObject => this;

    public Component AddComponent(Type type)
    {
        var component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) => activeSelf = value;

    public bool CompareTag(string tag) => this.tag == tag;
}

public class Component
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    // Objects have no children here.
    public T GetComponentInChildren<T>() => GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Vector3 position;

    public void Translate(float x, float y, float z)
    {
        position.x += x;
        position.y += y;
        position.z += z;
    }
}

public class Sprite
{
    public string name;
}

public class SpriteRenderer : Component
{
    public bool flipX;
    public Sprite sprite;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public class Collider2D : Component
{
}

public class Animator : Component
{
    public Dictionary<string, float> floats = new Dictionary<string, float>();

    public void SetFloat(string name, float value) => floats[name] = value;
}

public enum KeyCode
{
    LeftArrow,
    RightArrow,
    LeftShift,
    RightShift
}

// Set by the host: the keys held, and clicked on the frame of a click.
public static class Input
{
    public static HashSet<KeyCode> held = new HashSet<KeyCode>();
    public static bool clicked;

    /// <summary>
    /// Ignores the axis name and reads only the arrow keys, giving -1, 0 or 1, unlike Unity, which
    /// reads the named axis from its input settings.
    /// </summary>
    public static float GetAxisRaw(string axisName) =>
        (held.Contains(KeyCode.RightArrow) ? 1 : 0) - (held.Contains(KeyCode.LeftArrow) ? 1 : 0);

    public static bool GetKey(KeyCode key) => held.Contains(key);

    /// <summary>
    /// Only button 0 can ever report a press here; Unity also reports the other mouse buttons.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
}

public static class Time
{
    public static float timeScale = 1;
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
}

public static class Random
{
    public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
}
