// Stand-in for Unity: maths, time, input, camera, animator and collider of a flat 2D world.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector2
{
    public float x;
    public float y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static implicit operator Vector2(Vector3 v)
    {
        return new Vector2(v.x, v.y);
    }

    public static implicit operator Vector3(Vector2 v)
    {
        return new Vector3(v.x, v.y, 0);
    }

    public static float Distance(Vector2 a, Vector2 b)
    {
        return Vector3.Distance(a, b);
    }

    public static Vector2 MoveTowards(Vector2 current, Vector2 target, float step)
    {
        float distance = Distance(current, target);
        return distance <= step ? target : Vector3.Lerp(current, target, step / distance);
    }
}

public struct Vector3
{
    public static Vector3 forward = new Vector3(0, 0, 1);
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static float Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        t = Mathf.Clamp(t, 0, 1);
        return a + new Vector3((b.x - a.x) * t, (b.y - a.y) * t, (b.z - a.z) * t);
    }
}

// A turn about z alone, in degrees.
public struct Quaternion
{
    public float angle;

    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        return new Quaternion { angle = angle * axis.z };
    }
}

public static class Mathf
{
    public const float Rad2Deg = (float)(180 / Math.PI);

    public static float Clamp(float value, float min, float max)
    {
        return value < min ? min : value > max ? max : value;
    }

    public static float Atan2(float y, float x)
    {
        return (float)Math.Atan2(y, x);
    }
}

public static class Random
{
    static System.Random draw = new System.Random();

    public static int Range(int min, int max)
    {
        return draw.Next(min, max);
    }

    /// <summary>
    /// The max is never returned here, while Unity's float Range can return it.
    /// </summary>
    public static float Range(float min, float max)
    {
        return min + (float)draw.NextDouble() * (max - min);
    }
}

public static class Time
{
    public static float time;
    /// <summary>
    /// Fixed at 1/60 second, unlike Unity, where it varies from frame to frame.
    /// </summary>
    public static float deltaTime = 1f / 60;
}

public static class Input
{
    public static HashSet<string> held = new HashSet<string>();
    public static Vector3 mousePosition;
    static Dictionary<string, string[]> axes = new Dictionary<string, string[]>
    {
        { "Horizontal", new[] { "a", "left", "d", "right" } },
        { "Vertical", new[] { "s", "down", "w", "up" } },
        { "Cancel", new[] { "", "", "escape", "" } },
    };

    public static bool GetKey(string name)
    {
        return held.Contains(name);
    }

    public static bool GetMouseButton(int button)
    {
        return held.Contains("mouse " + button);
    }

    /// <summary>
    /// Gives -1, 0 or 1 at once, as Unity's GetAxisRaw does; Unity's GetAxis eases toward these
    /// values over several frames.
    /// </summary>
    public static float GetAxis(string name)
    {
        string[] keys = axes[name];
        return (GetKey(keys[2]) || GetKey(keys[3]) ? 1 : 0) - (GetKey(keys[0]) || GetKey(keys[1]) ? 1 : 0);
    }
}

// An orthographic camera over a 1280 x 720 screen.
public class Camera : Component
{
    public float orthographicSize = 5;
    public float aspect = 1280f / 720;

    public static Camera main
    {
        get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
    }

    public Vector3 ScreenToWorldPoint(Vector3 point)
    {
        Vector3 centre = transform.position;
        return new Vector3(centre.x + (point.x / 640 - 1) * orthographicSize * aspect,
            centre.y + (point.y / 360 - 1) * orthographicSize, 0);
    }
}

public class Animator : Component
{
    Dictionary<string, bool> bools = new Dictionary<string, bool>();

    public void SetBool(string name, bool value)
    {
        bools[name] = value;
    }

    public bool GetBool(string name)
    {
        return bools.GetValueOrDefault(name);
    }
}

public class Collider2D : Component
{
    public float radius;
}
