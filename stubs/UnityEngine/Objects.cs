// Stand-in for Unity: objects, the frame and triggers of a flat 2D world.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool gone;

    public static bool operator ==(Object a, Object b)
    {
        return ReferenceEquals(a, b) || (a is null || a.gone) && (b is null || b.gone);
    }

    public static bool operator !=(Object a, Object b)
    {
        return !(a == b);
    }

    /// <summary>
    /// Only components are copied and the copy is always active, unlike Unity, which also clones
    /// children and keeps the source's active state.
    /// </summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
    {
        GameObject source = original as GameObject ?? (original as Component).gameObject;
        GameObject copy = new GameObject(source.name);
        Object result = copy;
        copy.tag = source.tag;
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        copy.transform.localScale = source.transform.localScale;
        copy.transform.SetParent(parent);
        foreach (Component part in source.components.Skip(1))
        {
            Component clone = (Component)part.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
            if (part == original)
            {
                result = clone;
            }
        }
        return (T)result;
    }

    public static void Destroy(GameObject obj, float t = 0)
    {
        if (obj != null)
        {
            obj.due = Math.Min(obj.due, Time.time + t);
        }
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = new List<Component>();
    internal float due = float.MaxValue;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T part = new T();
        part.gameObject = this;
        components.Add(part);
        return part;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// Sends no OnEnable or OnDisable and leaves children running, unlike Unity, where a
    /// deactivated parent deactivates its children.
    /// </summary>
    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public static GameObject Find(string name)
    {
        return Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name);
    }

    public static GameObject FindGameObjectWithTag(string tag)
    {
        return Engine.objects.FirstOrDefault(g => g.activeSelf && g.tag == tag);
    }
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform
    {
        get { return gameObject.transform; }
    }

    public string tag
    {
        get { return gameObject.tag; }
    }

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Quaternion rotation;
    public Vector3 localScale = new Vector3(1, 1, 1);
    Vector3 place;
    List<Transform> children = new List<Transform>();

    public Vector3 position
    {
        get { return place; }
        set
        {
            foreach (Transform child in children)
            {
                child.position += value - place;
            }
            place = value;
        }
    }

    /// <summary>
    /// Unlike in Unity, the child stays in an old parent's list and null detaches nothing.
    /// </summary>
    public void SetParent(Transform parent)
    {
        parent?.children.Add(this);
    }

    public void Translate(float x, float y, float z)
    {
        double turn = rotation.angle * Math.PI / 180;
        position += new Vector3((float)(x * Math.Cos(turn) - y * Math.Sin(turn)),
            (float)(x * Math.Sin(turn) + y * Math.Cos(turn)), z);
    }

    /// <summary>
    /// Unlike Unity, this ignores x and y.
    /// </summary>
    public void Rotate(float x, float y, float z)
    {
        rotation.angle += z;
    }
}

public static class Engine
{
    public static List<GameObject> objects = new List<GameObject>();
    static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

    public static void Frame()
    {
        List<MonoBehaviour> scripts = objects.Where(g => g.activeSelf)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        scripts.Where(started.Add).ToList().ForEach(s => Send(s, "Start"));
        scripts.ForEach(s => Send(s, "Update"));
        Triggers();
        scripts.ForEach(s => Send(s, "LateUpdate"));
        Flush();
        Time.time += Time.deltaTime;
    }

    // The start calls it once to load the first scene.
    public static void Flush()
    {
        objects.Where(g => g.due <= Time.time).ToList().ForEach(Remove);
        string scene = SceneManagement.SceneManager.pending;
        if (scene != null)
        {
            objects.ToList().ForEach(Remove);
            SceneManagement.SceneManager.pending = null;
            SceneManagement.SceneManager.sceneLoaded(scene);
        }
    }

    static void Remove(GameObject g)
    {
        objects.Remove(g);
        g.gone = true;
        g.components.ForEach(c => c.gone = true);
        started.ExceptWith(g.components.OfType<MonoBehaviour>());
    }

    /// <summary>
    /// Any overlapping pair counts, with no Rigidbody2D or trigger flag as Unity needs, and only
    /// OnTriggerEnter2D is sent, never Stay or Exit.
    /// </summary>
    static void Triggers()
    {
        List<Collider2D> colliders = objects.Where(g => g.activeSelf)
            .Select(g => g.GetComponent<Collider2D>()).Where(c => c is not null).ToList();
        HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < colliders.Count; i++)
        {
            for (int j = i + 1; j < colliders.Count; j++)
            {
                Collider2D a = colliders[i];
                Collider2D b = colliders[j];
                if (Vector2.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                {
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        Enter(a, b);
                        Enter(b, a);
                    }
                }
            }
        }
        touching = now;
    }

    static void Enter(Collider2D self, Collider2D other)
    {
        foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>())
        {
            Send(script, "OnTriggerEnter2D", other);
        }
    }

    static void Send(MonoBehaviour script, string message, params object[] args)
    {
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(script, args);
    }
}
