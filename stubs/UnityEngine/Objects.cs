// Stand-in for the Unity engine, written from what the scripts call: objects, components and messages.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    static int count;
    internal readonly int id = ++count;
    internal bool destroyed;
    public virtual string name { get; set; }

    internal static bool Alive(Object o) => !(o is null) && !o.destroyed;
    public static implicit operator bool(Object o) => Alive(o);
    public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
    public static void DontDestroyOnLoad(Object obj) => ((obj as GameObject) ?? ((Component)obj).gameObject).kept = true;
    public static Object FindObjectOfType(Type type) =>
        Engine.Live().SelectMany(g => g.components).FirstOrDefault(c => Alive(c) && type.IsInstanceOfType(c));
}

public sealed class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    internal bool active = true, kept;
    internal readonly System.Collections.Generic.List<Component> components = new();
    public Transform transform { get; }

    public GameObject(string name = "New Game Object")
    {
        this.name = name;
        transform = (Transform)Attach(new Transform());
        Engine.objects.Add(this);
    }

    internal Component Attach(Component c)
    {
        c.go = this;
        components.Add(c);
        return c;
    }

    /// <summary>
    /// This only sets the flag; Unity would also call OnEnable or OnDisable.
    /// </summary>
    public void SetActive(bool value) => active = value;

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
            if (GetComponent(need.type) == null) AddComponent(need.type);
        var c = (Component)Activator.CreateInstance(type, true);
        // As the engine's serializer does, a null field of a serializable class gets an instance.
        foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (f.GetValue(c) == null && Engine.Serializable(f.FieldType) && !f.IsDefined(typeof(NonSerializedAttribute), false))
                f.SetValue(c, Activator.CreateInstance(f.FieldType));
        return Attach(c);
    }

    public Component GetComponent(Type type) => components.FirstOrDefault(c => Alive(c) && type.IsInstanceOfType(c));
    public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
    // The stand-in has no hierarchy: an object's children are its own components.
    public Component[] GetComponentsInChildren(Type type) => components.Where(c => Alive(c) && type.IsInstanceOfType(c)).ToArray();

    public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
        Engine.Send(this, methodName, value, options);
    public void SendMessage(string methodName, SendMessageOptions options) => Engine.Send(this, methodName, null, options);
    /// <summary>
    /// With no hierarchy, this reaches only this object's own scripts, just as SendMessage does.
    /// </summary>
    public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
        Engine.Send(this, methodName, value, options);
    public bool CompareTag(string tag) => this.tag == tag;
    public Rigidbody rigidbody => GetComponent<Rigidbody>();

    public static GameObject Find(string name)
    {
        // Every object is a root here, so "/bat" and "bat" name the same one.
        string n = name.StartsWith("/") ? name.Substring(1) : name;
        return Engine.Live().FirstOrDefault(g => g.name == n);
    }

    public static GameObject FindWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
}

public class Component : Object
{
    internal GameObject go;
    internal bool awoken, started;
    public GameObject gameObject => go;
    public Transform transform => go.transform;
    public override string name { get => go.name; set => go.name = value; }
    public Component GetComponent(Type type) => go.GetComponent(type);
    public T GetComponent<T>() where T : Component => go.GetComponent<T>();
    public Component[] GetComponentsInChildren(Type type) => go.GetComponentsInChildren(type);
    public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
        go.SendMessage(methodName, value, options);
    public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, options);

    public Rigidbody rigidbody => GetComponent<Rigidbody>();
    public AudioSource audio => GetComponent<AudioSource>();
    public Renderer renderer => GetComponent<Renderer>();
    public Camera camera => GetComponent<Camera>();
    public GUIText guiText => GetComponent<GUIText>();
    public ConstantForce constantForce => GetComponent<ConstantForce>();
    public Animation animation => GetComponent<Animation>();
}

public class Behaviour : Component
{
    public bool enabled { get; set; } = true;
}

public class MonoBehaviour : Behaviour
{
    /// <summary>
    /// Returns nothing, where Unity's returns a Coroutine.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
    public static void print(object message) => Debug.Log(message);
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
    public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
    public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
    public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);
}
