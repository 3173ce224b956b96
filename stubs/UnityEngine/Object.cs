// Stands in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;
        string _name = "";
        public virtual string name { get => _name; set => _name = value; }

        public static implicit operator bool(Object o) => !(o is null) && !o._destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a._destroyed, bGone = b is null || b._destroyed;
            if (aGone || bGone) return aGone && bGone;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : (o == null && _destroyed);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        internal Object _MemberwiseClone() => (Object)MemberwiseClone();

        public static Object Instantiate(Object original) => Host._Instantiate(original);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Host._Instantiate(original);
            Transform t = o is GameObject g ? g.transform : o is Component c ? c.transform : null;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return o;
        }
        public static void Destroy(Object o) => Destroy(o, 0f);
        public static void Destroy(Object o, float t) { if (o) Host._destroyQueue.Add((o, Time.time + t)); }
        public static void DestroyImmediate(Object o) => Host._DestroyNow(o, true);
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject g = o is GameObject go ? go : o is Component c ? c.gameObject : null;
            if (g != null) g.transform.root.gameObject._dontDestroy = true;
        }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        public static Object FindObjectOfType(Type t) => FindObjectsOfType(t).FirstOrDefault();
        public static Object[] FindObjectsOfType(Type t)
        {
            var list = new List<Object>();
            foreach (GameObject g in Host._objects.ToArray())
            {
                if (!g || !g.activeInHierarchy) continue;
                if (t.IsInstanceOfType(g)) list.Add(g);
                foreach (Component c in g._components) if (c && t.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) list.Add(c);
            }
            return list.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> _components = new List<Component>();
        internal bool _active = true, _dontDestroy, _prefab;
        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            if (withTransform) { var t = new Transform(); t.gameObject = this; _components.Add(t); }
            Host._objects.Add(this);
        }

        public Transform transform => (Transform)_components[0];
        public GameObject gameObject => this;
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Collider collider => GetComponent<Collider>();
        public Camera camera => GetComponent<Camera>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && !_prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_active == value) return;
            bool was = activeInHierarchy;
            _active = value;
            Host._ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            // Any Transform type that is added replaces the current one in slot 0 and takes over
            // its local values, parent and children; Unity does this for RectTransform but refuses
            // to add a plain second Transform, which this stub accepts.
            if (c is Transform nt)
            {
                Transform old = transform;
                nt._CopyFrom(old);
                _components[0] = nt;
                old._destroyed = true;
                return nt;
            }
            _components.Add(c);
            foreach (var r in type.GetCustomAttributes<RequireComponent>(true))
                foreach (Type rt in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (rt != null && GetComponent(rt) == null) AddComponent(rt);
            Host._Awaken(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (Component c in _components) if (!c._destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                list.AddRange(_components.Where(c => !c._destroyed && c is T).Cast<T>());
                foreach (Transform ch in transform._children) list.AddRange(ch.gameObject.GetComponentsInChildren<T>(includeInactive));
            }
            return list.ToArray();
        }
        public void SendMessage(string methodName) => Host._Send(this, methodName, null, false);
        public void SendMessage(string methodName, object value) => Host._Send(this, methodName, value, true);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Collider collider => GetComponent<Collider>();
        public Camera camera => GetComponent<Camera>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour m && gameObject != null && gameObject.activeInHierarchy && m._awoken && !_destroyed)
                    Host._Call(m, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken, _started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host._StartCoroutine(this, routine);
        public void Invoke(string methodName, float time) => Host._invokes.Add(new Host.Invocation { owner = this, method = methodName, time = Time.time + time });
        public void CancelInvoke() => Host._invokes.RemoveAll(i => i.owner == this);
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal List<Transform> _children = new List<Transform>();
        Vector3 _localPosition, _localScale = Vector3.one;
        Quaternion _localRotation = Quaternion.identity;

        internal void _CopyFrom(Transform o)
        {
            _localPosition = o._localPosition; _localRotation = o._localRotation; _localScale = o._localScale;
            _parent = o._parent; _children = o._children;
            if (_parent != null) _parent._children[_parent._children.IndexOf(o)] = this;
            foreach (Transform c in _children) c._parent = this;
        }
        internal void _ResetHierarchy() { _parent = null; _children = new List<Transform>(); }
        internal void _Attach(Transform parent) { _parent = parent; parent?._children.Add(this); }

        public Vector3 localPosition { get => _localPosition; set => _localPosition = value; }
        public Quaternion localRotation { get => _localRotation; set => _localRotation = value; }
        public Vector3 localScale { get => _localScale; set => _localScale = value; }

        /// <summary>
        /// World scale is the parent's lossyScale times the local scale per axis, ignoring
        /// rotation; Unity derives it from the world matrix, so the two differ under rotated,
        /// non-uniformly scaled parents.
        /// </summary>
        public Vector3 lossyScale => _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale);
        public Vector3 position
        {
            get => _parent == null ? _localPosition : _parent.TransformPoint(_localPosition);
            set => _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => _parent == null ? _localRotation : _parent.rotation * _localRotation;
            set => _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>
        /// The point is scaled by the product of all scales before a single rotation is applied;
        /// Unity applies each level's scale and rotation in turn, so results differ when rotation
        /// and non-uniform scale are mixed.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p) { Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position); return new Vector3(D(l.x, s.x), D(l.y, s.y), D(l.z, s.z)); }
        static float D(float a, float b) => b == 0f ? 0f : a / b;

        public Transform parent
        {
            get => _parent;
            set
            {
                if (value == _parent) return;
                bool was = gameObject.activeInHierarchy;
                Vector3 pos = position, scale = lossyScale;
                Quaternion rot = rotation;
                _parent?._children.Remove(this);
                _Attach(value);
                position = pos; rotation = rot;
                Vector3 ps = value == null ? Vector3.one : value.lossyScale;
                _localScale = new Vector3(D(scale.x, ps.x), D(scale.y, ps.y), D(scale.z, ps.z));
                Host._ActiveChanged(gameObject, was);
            }
        }
        public Transform root => _parent == null ? this : _parent.root;
        public Transform GetChild(int index) => _children[index];
        public int GetSiblingIndex() => _parent == null ? Host._objects.Where(g => g.transform._parent == null).ToList().IndexOf(gameObject) : _parent._children.IndexOf(this);
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t._children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public void Rotate(Vector3 eulers) { _localRotation = _localRotation * Quaternion.Euler(eulers); }
        public IEnumerator GetEnumerator() => _children.ToList().GetEnumerator();
    }

    public sealed class RectTransform : Transform
    {
        /// <summary>
        /// These are plain fields that move nothing here, whereas in Unity setting them changes the
        /// rectangle and its position.
        /// </summary>
        public Vector2 sizeDelta, anchoredPosition;
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal object _wait;
        internal float _until;
        internal int _stamp;
        internal bool _done;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public abstract class PropertyAttribute : Attribute { public int order { get; set; } }
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public sealed class MultilineAttribute : PropertyAttribute
    {
        public readonly int lines;
        public MultilineAttribute() { lines = 3; }
        public MultilineAttribute(int lines) { this.lines = lines; }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
        public AddComponentMenu(string menuName, int order) { }
    }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
    }
}
