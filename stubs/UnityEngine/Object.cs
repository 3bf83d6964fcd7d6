// Stand-in for UnityEngine's objects and engine loop: not Unity. The scene's objects live in memory
// and the host plays frames with Time.PlayFrame; messages (Awake, Start, Update, LateUpdate,
// OnDestroy) are found by reflection, private and protected ones too. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// Destroys a game object with its children at once, calling OnDestroy on its behaviours.
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.DestroyNow();
            }
        }

        /// Stand-in only: unloads the scene, destroying every object.
        public static void DestroyAll()
        {
            foreach (GameObject go in GameObject.all.ToArray())
            {
                go.DestroyNow();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        static readonly Dictionary<string, MethodInfo> _messages = new Dictionary<string, MethodInfo>();
        static List<KeyValuePair<MonoBehaviour, IEnumerator>> _routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

        internal bool awoken, started;

        /// Calls the message if this behaviour's type, or a base type, declares it.
        internal object Call(string message, params object[] args)
        {
            string key = GetType().FullName + "." + message + "/" + args.Length;
            MethodInfo method;
            if (!_messages.TryGetValue(key, out method))
            {
                for (Type t = GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && !m.IsAbstract && m.GetParameters().Length == args.Length);
                }
                _messages[key] = method;
            }
            return method == null ? null : method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal void Awaken()
        {
            if (!awoken && gameObject.activeInHierarchy)
            {
                awoken = true;
                Call("Awake");
            }
        }

        /// One frame: coroutines waiting since the last frame go on, then Start where it is due,
        /// Update and LateUpdate on the behaviours active in the hierarchy.
        internal static void PlayFrame()
        {
            List<KeyValuePair<MonoBehaviour, IEnumerator>> waiting = _routines;
            _routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
            foreach (KeyValuePair<MonoBehaviour, IEnumerator> routine in waiting)
            {
                if (routine.Key.gameObject.activeInHierarchy && routine.Value.MoveNext())
                {
                    _routines.Add(routine);
                }
            }

            MonoBehaviour[] live = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour b in live)
            {
                if (!b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    IEnumerator routine = b.Call("Start") as IEnumerator;
                    if (routine != null && routine.MoveNext())
                    {
                        _routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(b, routine));
                    }
                }
            }
            foreach (string message in new[] { "Update", "LateUpdate" })
            {
                foreach (MonoBehaviour b in live)
                {
                    if (b.started && b.gameObject.activeInHierarchy)
                    {
                        b.Call(message);
                    }
                }
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }
        public string tag = "Untagged";
        public bool activeSelf { get; private set; }
        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        /// Awake runs at once when the object is active in the hierarchy.
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Awaken();
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// Activating an object wakes the behaviours that become active in the hierarchy.
        public void SetActive(bool value)
        {
            activeSelf = value;
            Awaken();
        }

        internal void Awaken()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                b.Awaken();
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Awaken();
            }
        }

        internal void DestroyNow()
        {
            if (!all.Remove(this))
            {
                return;
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => b.awoken).ToArray())
            {
                b.Call("OnDestroy");
            }
            activeSelf = false;
            transform.Attach(null);
        }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// Setting the parent keeps the world position and rotation, as Unity does.
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                Attach(value);
                position = p;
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

        public Vector3 forward { get { return rotation * Vector3.forward; } }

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
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            if (relativeTo == Space.Self)
            {
                localRotation = localRotation * q;
            }
            else
            {
                rotation = q * rotation;
            }
        }

        internal void Attach(Transform parent)
        {
            if (_parent != null)
            {
                _parent.children.Remove(this);
            }
            _parent = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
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
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
