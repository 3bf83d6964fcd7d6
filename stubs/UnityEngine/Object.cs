// Stand-in for UnityEngine's objects and engine loop: not Unity. The scene's objects live in memory
// and the host plays frames with Time.PlayFrame; messages (Awake, Start, Update, LateUpdate,
// OnDestroy) are found by reflection, private and protected ones too. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// At once, with the children, calling OnDestroy.
    public static void Destroy(Object obj) { (obj as GameObject)?.DestroyNow(); }

    /// Stand-in only: unloads the scene, destroying every object.
    public static void DestroyAll() { foreach (GameObject go in GameObject.all.ToArray()) go.DestroyNow(); }

    /// Copies the object with its children, components and public fields; references into the
    /// copied hierarchy point at the copies. Awake runs on the copy.
    public static Object Instantiate(Object original)
    {
        Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
        GameObject copy = (original as GameObject ?? ((Component)original).gameObject).Copy(null, copies);
        // Only public fields are copied, so a private field marked SerializeField keeps its
        // default in the copy, unlike Unity; the root copy also keeps the original's name, where
        // Unity appends (Clone).
        foreach (KeyValuePair<Object, Object> pair in copies)
            foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                field.SetValue(pair.Value, CopyOf(field.GetValue(pair.Key), copies));
        copy.Awaken();
        return copies[original];
    }

    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        Object copy = Instantiate(original);
        Transform t = (copy as GameObject ?? ((Component)copy).gameObject).transform;
        t.position = position;
        t.rotation = rotation;
        return copy;
    }

    /// <summary>
    /// Only components are searched, so FindObjectsOfType&lt;GameObject&gt;() gives an empty array
    /// here, unlike Unity, which returns the active game objects.
    /// </summary>
    public static T[] FindObjectsOfType<T>() where T : Object =>
        GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

    static object CopyOf(object value, Dictionary<Object, Object> copies)
    {
        Object copy;
        return value is Object && copies.TryGetValue((Object)value, out copy) ? copy : value;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    static readonly Dictionary<(Type, string, int), MethodInfo> _messages = new Dictionary<(Type, string, int), MethodInfo>();
    static List<(MonoBehaviour, IEnumerator)> _routines = new List<(MonoBehaviour, IEnumerator)>();

    internal bool awoken, started;

    internal object Call(string message, params object[] args)
    {
        (Type, string, int) key = (GetType(), message, args.Length);
        MethodInfo method;
        if (!_messages.TryGetValue(key, out method))
        {
            for (Type t = GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == message && !m.IsAbstract && m.GetParameters().Length == args.Length);
            _messages[key] = method;
        }
        return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    internal void Awaken()
    {
        if (awoken || !gameObject.activeInHierarchy) return;
        awoken = true;
        Call("Awake");
    }

    /// One frame: coroutines waiting since the last frame go on (each yield waits a frame), then
    /// Start where it is due, Update and LateUpdate on the behaviours active in the hierarchy.
    internal static void PlayFrame()
    {
        List<(MonoBehaviour, IEnumerator)> waiting = _routines;
        // Coroutines resume here before Start and Update, where Unity resumes one that yielded
        // null after Update and before LateUpdate.
        _routines = waiting.Where(r => r.Item1.gameObject.activeInHierarchy && r.Item2.MoveNext()).ToList();
        MonoBehaviour[] live = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
        foreach (MonoBehaviour b in live.Where(b => !b.started && b.gameObject.activeInHierarchy))
        {
            b.started = true;
            IEnumerator routine = b.Call("Start") as IEnumerator;
            if (routine != null && routine.MoveNext()) _routines.Add((b, routine));
        }
        foreach (string message in new[] { "Update", "LateUpdate" })
            foreach (MonoBehaviour b in live)
                if (b.started && b.gameObject.activeInHierarchy) b.Call(message);
    }
}

public class GameObject : Object
{
    internal static readonly List<GameObject> all = new List<GameObject>();
    internal readonly List<Component> components = new List<Component>();

    public Transform transform { get; private set; }
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public GameObject(string name)
    {
        this.name = name;
        components.Add(transform = new Transform { gameObject = this });
        all.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        Component c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        Awaken();
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string methodName) { Send(methodName); }
    public void SendMessage(string methodName, object value) { Send(methodName, value); }

    void Send(string methodName, params object[] args)
    {
        // A message no behaviour handles is skipped silently here, unlike Unity's SendMessage,
        // which by default logs an error when there is no receiver.
        foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) b.Call(methodName, args);
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
        // Only Awake runs on activation in this stub; OnEnable and OnDisable are never called,
        // unlike Unity.
        Awaken();
    }

    internal void Awaken()
    {
        if (!activeInHierarchy) return;
        foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) b.Awaken();
        foreach (Transform child in transform.children.ToArray()) child.gameObject.Awaken();
    }

    internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
    {
        GameObject copy = new GameObject(name) { activeSelf = activeSelf };
        copy.transform.Attach(parent);
        copies[this] = copy;
        copies[transform] = copy.transform;
        foreach (Component c in components.Skip(1))
        {
            Component cc = (Component)Activator.CreateInstance(c.GetType());
            copies[c] = cc;
            cc.gameObject = copy;
            copy.components.Add(cc);
        }
        foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform, copies);
        return copy;
    }

    internal void DestroyNow()
    {
        if (!all.Remove(this)) return;
        foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
        foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => b.awoken).ToArray()) b.Call("OnDestroy");
        activeSelf = false;
        transform.Attach(null);
    }
}

public enum Space { Self }

public class Transform : Component
{
    internal readonly List<Transform> children = new List<Transform>();
    Transform _parent;

    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = Vector3.one;

    /// Keeps the world position and rotation.
    public Transform parent
    {
        get { return _parent; }
        set
        {
            Vector3 p = position;
            Quaternion r = rotation;
            Attach(value);
            position = p;
            // The local scale is left unchanged, unlike Unity's parent setter, which also adjusts
            // it to keep the world scale.
            rotation = r;
            gameObject.Awaken();
        }
    }

    public Vector3 position
    {
        get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
        set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
    }

    public Quaternion rotation
    {
        get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
        set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
    }

    public Vector3 forward => rotation * Vector3.forward;
    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    public Vector3 TransformPoint(Vector3 point)
    {
        Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
        return _parent == null ? p : _parent.TransformPoint(p);
    }

    public Vector3 InverseTransformPoint(Vector3 point)
    {
        Vector3 p = Quaternion.Inverse(localRotation) * ((_parent == null ? point : _parent.InverseTransformPoint(point)) - localPosition);
        return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
    }

    public void Rotate(Vector3 axis, float angle, Space relativeTo)
    {
        localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
    }

    internal void Attach(Transform parent)
    {
        _parent?.children.Remove(this);
        _parent = parent;
        parent?.children.Add(this);
    }
}

public static class Time
{
    public static float time { get; private set; }
    public static float deltaTime { get; private set; }

    /// Stand-in only: plays one frame of the given length, as the engine's loop would.
    public static void PlayFrame(float length)
    {
        deltaTime = length;
        time += length;
        MonoBehaviour.PlayFrame();
    }
}

public static class Debug
{
    public static void Log(object message) { Console.WriteLine(message); }
}
