// Stand-in for the Unity engine (the host, not rebuilt): only the members the scripts call, each
// doing its plain work. Nothing is drawn and no physics runs; Engine.cs plays the engine's loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Unity clones the whole hierarchy, copies serialized fields of every kind and points
    /// references within the clone at the copies. This stub clones no children and copies only
    /// value, string and Object fields, private ones included, each still referring to what the
    /// cloned object's components referred to.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
        clone.transform.parent = parent;
        clone.transform.localPosition = original.transform.localPosition;
        clone.transform.rotation = original.transform.rotation;
        clone.transform.localScale = original.transform.localScale;
        // Each component is made anew and takes the original's values and asset references,
        // so that two clones share no state.
        foreach (Component c in original.components.Where(c => !(c is Transform)))
        {
            Component copy = clone.AddComponent(c.GetType());
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (f.FieldType.IsValueType || f.FieldType == typeof(string) || typeof(Object).IsAssignableFrom(f.FieldType))
                    f.SetValue(copy, f.GetValue(c));
        }
        clone.SetActive(original.activeSelf);
        return clone;
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject clone = Instantiate(original, null);
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        return clone;
    }

    public static T FindObjectOfType<T>() where T : Object
    {
        return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform { get; }
    internal readonly List<Component> components = new List<Component>();
    bool active = true;

    public GameObject(string name = "New Game Object")
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeSelf => active;
    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    /// <summary>
    /// Only the flag changes here, while Unity also calls OnEnable or OnDisable, and Awake on first
    /// activation.
    /// </summary>
    public void SetActive(bool value) { active = value; }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

    /// <summary>
    /// Unlike Unity, no Awake or OnEnable runs when a component is added.
    /// </summary>
    public Component AddComponent(Type type)
    {
        Component c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        return c;
    }

    public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

    // Calls the method, private ones too, on every MonoBehaviour of this object while it is active.
    public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
    {
        if (!activeInHierarchy) return;
        // The options argument goes unused: a message that no behaviour handles is dropped
        // silently, where Unity logs an error under RequireReceiver.
        foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            Engine.Call(b, methodName, value);
    }

    public static GameObject FindGameObjectWithTag(string tag)
    {
        // A tag that was never defined gives null in this stub, while Unity throws.
        return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    // Looks at this object first, then up its parents.
    public T GetComponentInParent<T>()
    {
        for (Transform t = transform; t != null; t = t.parent)
        {
            T c = t.GetComponent<T>();
            if (c != null) return c;
        }
        return default;
    }
}

// Position is the parent's position plus localPosition; rotation and scale do not carry over.
public class Transform : Component
{
    public Vector3 localPosition;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localScale = new Vector3(1, 1, 1);
    Transform parentTransform;
    readonly List<Transform> children = new List<Transform>();

    public Transform parent
    {
        get => parentTransform;
        // Unity's parent setter keeps the world position, but this one keeps localPosition, so the
        // world position shifts with the new parent.
        set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
    }

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];
    public Vector3 up => rotation * Vector3.up;
}

public class RectTransform : Transform { }

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Time.timeSinceLevelLoad + time)); }
    public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
    public void StartCoroutine(System.Collections.IEnumerator routine) { Engine.Run(routine); }
    public static void print(object message) { Debug.Log(message); }
}

public class Collider2D : Behaviour
{
    public bool isTrigger;
}

public class BoxCollider2D : Collider2D { }

// A contact as the engine reports it to OnCollisionEnter2D: the other collider.
public class Collision2D
{
    public Collider2D collider;
    public GameObject gameObject => collider.gameObject;
    public Transform transform => collider.transform;
}

public enum RigidbodyConstraints2D { None = 0, FreezePosition = 3 }

public class Rigidbody2D : Component
{
    public bool isKinematic;
    public Vector2 velocity;
    public RigidbodyConstraints2D constraints;
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
    public bool enabled = true;
}

public class Texture2D : Object
{
    public int width, height;
    public Texture2D(int width, int height) { this.width = width; this.height = height; }
}

public class Sprite : Object
{
    public Texture2D texture;
    public Rect rect;
    public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
}

public struct Rect
{
    public float x, y, width, height;
    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

// Keeps the last trigger set and the last state played; nothing is animated.
public class Animator : Behaviour
{
    public string trigger, state;
    public void SetTrigger(string name) { trigger = name; }
    public void Play(string stateName) { state = stateName; }
}

public class AudioClip : Object { }

public class TextMesh : Component
{
    public string text;
}

public class WaitForSeconds
{
    public readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public class ContextMenu : Attribute
{
    public ContextMenu(string itemName) { }
}

public static class Time
{
    public static float deltaTime { get; internal set; }
    public static float timeSinceLevelLoad { get; internal set; }
}

public static class Random
{
    static readonly System.Random random = new System.Random();
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Debug
{
    public static void Log(object message) { Console.WriteLine(message); }
}

public static class Application
{
    // No browser here: the address is logged.
    public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
}

// Stand-in for the platform's achievement service (a sign-in service, not rebuilt).
public static class Social
{
    public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
    {
        Debug.Log("ReportProgress " + achievementID + " " + progress);
        callback(true);
    }
}
