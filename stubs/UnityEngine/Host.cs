// Stands in for the Unity engine: the host loop that Unity runs (frames, input, scenes, messages); driven by the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// Drives a simulated frame loop for tests: scene builders registered by name create objects,
    /// behaviours are woken, and each Frame advances time by a fixed step and replays queued
    /// touches and keys. It then runs Start, Update, coroutines, due Invokes, animation and audio,
    /// LateUpdate, end-of-frame coroutines, due destroys and queued scene loads, in that order.
    /// Messages are found by reflection and cached per type, name and argument count. Reset clears
    /// all this shared state between tests.
    /// </summary>
    public static class Host
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static float deltaTime = 1f / 60f;
        public static SystemLanguage language = SystemLanguage.English;
        public static bool quit;
        public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
        public static List<string> openedUrls = new List<string>();
        public static List<Exception> errors = new List<Exception>();
        static string _prefsPath;
        public static string prefsPath { get => _prefsPath; set { _prefsPath = value; if (value != null) PlayerPrefs._Load(value); } }

        internal class Invocation { public MonoBehaviour owner; public string method; public float time; }
        internal static List<GameObject> _objects = new List<GameObject>();
        internal static List<(Object obj, float time)> _destroyQueue = new List<(Object, float)>();
        internal static List<Coroutine> _coroutines = new List<Coroutine>();
        internal static List<Invocation> _invokes = new List<Invocation>();
        static List<(string name, bool additive, AsyncOperation op)> _loads = new List<(string, bool, AsyncOperation)>();
        static List<MonoBehaviour> _pending = new List<MonoBehaviour>();
        static int _building;
        static List<List<Touch>> _touchFrames = new List<List<Touch>>();
        static HashSet<KeyCode> _keys = new HashSet<KeyCode>();
        static Dictionary<(Type, string, int), MethodInfo> _methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly MethodInfo _memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

        public static GameObject Prefab(GameObject go) { go._prefab = true; return go; }

        public static void LoadScene(string name) => _Load(name, false);

        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

        public static void Frame()
        {
            Time.frameCount++;
            if (_touchFrames.Count > 0) { Input._touches = _touchFrames[0].ToArray(); _touchFrames.RemoveAt(0); }
            else Input._touches = new Touch[0];
            Input._keysDown = _keys;
            _keys = new HashSet<KeyCode>();
            // Time advances by the fixed Host.deltaTime step, not by measured wall-clock time as
            // in Unity.
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;

            foreach (MonoBehaviour m in Behaviours()) if (!m._started && Live(m)) { m._started = true; _Call(m, "Start"); }
            foreach (MonoBehaviour m in Behaviours()) if (m._started && Live(m)) _Call(m, "Update");
            StepCoroutines(false);
            foreach (Invocation i in _invokes.ToArray())
            {
                if (!i.owner) { _invokes.Remove(i); continue; }
                if (Time.time < i.time) continue;
                _invokes.Remove(i);
                _Call(i.owner, i.method);
            }
            foreach (GameObject g in _objects.ToArray())
            {
                if (!g || !g.activeInHierarchy) continue;
                foreach (Component c in g._components.ToArray())
                {
                    if (c is Animation a && a.enabled) a._Advance(Time.deltaTime);
                    else if (c is AudioSource s && s.enabled) s._Advance(Time.deltaTime);
                }
            }
            foreach (MonoBehaviour m in Behaviours()) if (m._started && Live(m)) _Call(m, "LateUpdate");

            StepCoroutines(true);
            foreach (var d in _destroyQueue.ToArray())
            {
                if (d.time > Time.time) continue;
                _destroyQueue.Remove(d);
                _DestroyNow(d.obj, true);
            }
            // A load queued by LoadLevelAsync finishes in one step at the end of the next Frame,
            // unlike Unity, which spreads it over frames.
            var loads = _loads.ToArray();
            _loads.Clear();
            foreach (var l in loads) if (_Load(l.name, l.additive)) l.op.isDone = true;
        }

        public static void Tap(float x, float y)
        {
            int f = _touchFrames.Count;
            AddTouch(f, TouchPhase.Began, new Vector2(x, y));
            AddTouch(f + 1, TouchPhase.Ended, new Vector2(x, y));
        }

        public static void Drag(float x1, float y1, float x2, float y2, int frames = 10)
        {
            int f = _touchFrames.Count, n = Math.Max(frames, 2);
            Vector2 a = new Vector2(x1, y1), b = new Vector2(x2, y2);
            for (int i = 0; i < n; i++)
                AddTouch(f + i, i == 0 ? TouchPhase.Began : i == n - 1 ? TouchPhase.Ended : TouchPhase.Moved, a + (b - a) * ((float)i / (n - 1)));
        }

        public static void Key(KeyCode key) { _keys.Add(key); }

        // the device takes the focus from the app or gives it back: every script hears it
        public static void Pause(bool pause) { foreach (MonoBehaviour m in Behaviours()) if (m && m._awoken) _Send(m, "OnApplicationPause", pause); }

        // the app ends: every script hears it, then the store is written
        public static void Quit() { foreach (MonoBehaviour m in Behaviours()) if (m && m._awoken) _Call(m, "OnApplicationQuit"); PlayerPrefs.Save(); }

        /// <summary>
        /// Clicking skips Unity's event system: a Button fires onClick directly and a Toggle flips
        /// isOn, and nothing happens when the control is missing, not interactable, disabled or
        /// inactive.
        /// </summary>
        public static bool Click(Selectable s)
        {
            if (!s || !s.interactable || !s.enabled || !s.gameObject.activeInHierarchy) return false;
            if (s is Button b) b.onClick.Invoke();
            else if (s is Toggle t) t.isOn = !t.isOn;
            return true;
        }

        public static void Reset()
        {
            foreach (GameObject g in _objects) { g._destroyed = true; foreach (Component c in g._components) c._destroyed = true; }
            _objects.Clear(); _destroyQueue.Clear(); _coroutines.Clear(); _invokes.Clear(); _loads.Clear(); _pending.Clear();
            _touchFrames.Clear(); _keys.Clear(); errors.Clear(); openedUrls.Clear();
            _building = 0;
            Input._touches = new Touch[0]; Input._keysDown = new HashSet<KeyCode>();
            Input.deviceOrientation = DeviceOrientation.LandscapeLeft; Screen.orientation = ScreenOrientation.LandscapeLeft;
            Time.deltaTime = 0f; Time.time = 0f; Time.frameCount = 0;
            deltaTime = 1f / 60f;
            PlayerPrefs._values.Clear();
            _prefsPath = null;
            quit = false;
            internetReachability = NetworkReachability.NotReachable;
            // Seeding with zero makes Random repeat the same sequence after every reset, where
            // Unity seeds it differently on each run.
            Random.InitState(0);
        }

        static void AddTouch(int frame, TouchPhase phase, Vector2 pos)
        {
            while (_touchFrames.Count <= frame) _touchFrames.Add(new List<Touch>());
            _touchFrames[frame].Add(new Touch { fingerId = 0, phase = phase, position = pos });
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in _objects.ToArray())
                if (g && g.activeInHierarchy)
                    foreach (Component c in g._components) if (c is MonoBehaviour m) list.Add(m);
            return list;
        }

        static bool Live(MonoBehaviour m) => m && m._awoken && m.enabled && m.gameObject.activeInHierarchy;

        // Scenes
        internal static AsyncOperation _QueueLoad(string name, bool additive)
        {
            var op = new AsyncOperation();
            _loads.Add((name, additive, op));
            return op;
        }

        static bool _Load(string name, bool additive)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return false;
            }
            if (!additive)
                foreach (GameObject g in _objects.ToArray())
                    if (g && g.transform.parent == null && !g._dontDestroy && !g._prefab) _DestroyNow(g, true);
            _building++;
            try { build(); }
            finally { _building--; }
            if (_building == 0) _FlushPending();
            // The level index passed to OnLevelWasLoaded is the name's position among the
            // registered scenes, not a build-settings index.
            int index = scenes.Keys.ToList().IndexOf(name);
            foreach (MonoBehaviour m in Behaviours()) if (m && m._awoken) _Send(m, "OnLevelWasLoaded", index);
            return true;
        }

        // Life cycle
        internal static void _Awaken(Component c)
        {
            if (!(c is MonoBehaviour m)) return;
            if (_building > 0) { _pending.Add(m); return; }
            if (m.gameObject.activeInHierarchy) Wake(m);
        }

        static void _FlushPending()
        {
            var list = _pending.ToArray();
            _pending.Clear();
            foreach (MonoBehaviour m in list) if (m && !m._awoken && m.gameObject.activeInHierarchy) Wake(m);
        }

        static void Wake(MonoBehaviour m)
        {
            m._awoken = true;
            _Call(m, "Awake");
            if (m && m.enabled && m.gameObject.activeInHierarchy) _Call(m, "OnEnable");
        }

        internal static void _ActiveChanged(GameObject g, bool was)
        {
            bool now = g.activeInHierarchy;
            if (now == was || _building > 0) return;
            Visit(g, true, now);
        }

        static void Visit(GameObject g, bool root, bool now)
        {
            if (!root && !g._active) return;
            foreach (Component c in g._components.ToArray())
            {
                if (!(c is MonoBehaviour m) || !m) continue;
                if (now)
                {
                    if (!m._awoken) Wake(m);
                    else if (m.enabled) _Call(m, "OnEnable");
                }
                else
                {
                    foreach (Coroutine r in _coroutines) if (r._owner == m) r._done = true;
                    if (m._awoken && m.enabled) _Call(m, "OnDisable");
                }
            }
            foreach (Transform t in g.transform._children.ToArray()) Visit(t.gameObject, false, now);
        }

        internal static void _DestroyNow(Object o, bool callbacks)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                foreach (Transform t in g.transform._children.ToArray()) _DestroyNow(t.gameObject, callbacks);
                foreach (Component c in g._components.ToArray()) DestroyComponent(c, callbacks);
                g._destroyed = true;
                g.transform._parent?._children.Remove(g.transform);
                _objects.Remove(g);
            }
            else if (o is Component c) { if (!(c is Transform)) { DestroyComponent(c, callbacks); c.gameObject._components.Remove(c); } }
            else o._destroyed = true;
        }

        static void DestroyComponent(Component c, bool callbacks)
        {
            if (c._destroyed) return;
            if (c is MonoBehaviour m)
            {
                if (callbacks && m._awoken && m.enabled && m.gameObject.activeInHierarchy) _Call(m, "OnDisable");
                if (callbacks && m._awoken) _Call(m, "OnDestroy");
                foreach (Coroutine r in _coroutines) if (r._owner == m) r._done = true;
                _invokes.RemoveAll(i => i.owner == m);
            }
            c._destroyed = true;
        }

        // Messages
        static MethodInfo FindMethod(Type type, string name, int argc)
        {
            if (_methods.TryGetValue((type, name, argc), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == argc);
                if (found != null) break;
            }
            return _methods[(type, name, argc)] = found;
        }

        internal static bool _Call(MonoBehaviour m, string name)
        {
            MethodInfo mi = FindMethod(m.GetType(), name, 0);
            if (mi == null) return false;
            Run(m, mi, null);
            return true;
        }

        static bool _Send(MonoBehaviour m, string name, object value)
        {
            MethodInfo mi = FindMethod(m.GetType(), name, 1);
            if (mi != null) { Run(m, mi, new[] { value }); return true; }
            return _Call(m, name);
        }

        internal static void _Send(GameObject g, string name, object value, bool hasArg)
        {
            bool received = false;
            foreach (Component c in g._components.ToArray())
                if (c is MonoBehaviour m && m) received |= hasArg ? _Send(m, name, value) : _Call(m, name);
            if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        static void Run(MonoBehaviour m, MethodInfo mi, object[] args)
        {
            try
            {
                if (mi.Invoke(m, args) is IEnumerator e && m) _StartCoroutine(m, e);
            }
            catch (TargetInvocationException ex)
            {
                errors.Add(ex.InnerException);
                Debug.LogError(ex.InnerException);
            }
        }

        // Coroutines
        internal static Coroutine _StartCoroutine(MonoBehaviour m, IEnumerator routine)
        {
            if (!m.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + m.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { _owner = m };
            c._stack.Push(routine);
            _coroutines.Add(c);
            Step(c, Time.frameCount * 2);
            return c;
        }

        static void Step(Coroutine c, int stamp)
        {
            while (!c._done)
            {
                if (c._stack.Count == 0) { c._done = true; break; }
                IEnumerator e = c._stack.Peek();
                bool moved;
                try { moved = e.MoveNext(); }
                catch (Exception ex) { errors.Add(ex); Debug.LogError(ex); c._done = true; break; }
                if (!moved) { c._stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator sub) { c._stack.Push(sub); continue; }
                c._wait = y;
                c._stamp = stamp;
                if (y is WaitForSeconds w) c._until = Time.time + w._seconds;
                return;
            }
            _coroutines.Remove(c);
        }

        static void StepCoroutines(bool endOfFrame)
        {
            int stamp = Time.frameCount * 2 + (endOfFrame ? 1 : 0);
            foreach (Coroutine c in _coroutines.ToArray())
            {
                if (c._done || !c._owner || !c._owner.gameObject.activeInHierarchy) { c._done = true; _coroutines.Remove(c); continue; }
                if (c._stamp >= stamp || (c._wait is WaitForEndOfFrame) != endOfFrame) continue;
                bool ready = c._wait is WaitForSeconds ? Time.time >= c._until
                    : c._wait is AsyncOperation op ? op.isDone
                    : c._wait is Coroutine other ? other._done
                    : c._wait is WWW www ? www.isDone
                    : true;
                if (ready) Step(c, stamp);
            }
        }

        // Instantiate
        internal static Object _Instantiate(Object original)
        {
            if (original is GameObject g) return CloneTree(g, out _);
            if (original is Component c)
            {
                CloneTree(c.gameObject, out var map);
                return (Object)map[c];
            }
            Object o = original is Material mat ? new Material(mat) : original._MemberwiseClone();
            o._destroyed = false;
            o.name = original.name + "(Clone)";
            return o;
        }

        /// <summary>
        /// Unlike Unity, which copies only serialized fields, each component is copied field for
        /// field, private and non-serialized ones included; CopyFields then points references at
        /// the clones and deep-copies collections and serializable or engine-assembly objects.
        /// </summary>
        static GameObject CloneTree(GameObject root, out Dictionary<object, object> map)
        {
            var clones = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var clonedComponents = new List<Component>();
            GameObject Clone(GameObject g, Transform parent)
            {
                var copy = new GameObject(g.name, false) { layer = g.layer, tag = g.tag, _active = g._active };
                clones[g] = copy;
                foreach (Component c in g._components)
                {
                    if (c._destroyed) continue;
                    var component = (Component)c._MemberwiseClone();
                    clones[c] = component;
                    copy._components.Add(component);
                    clonedComponents.Add(component);
                }
                copy.transform._ResetHierarchy();
                copy.transform._Attach(parent);
                foreach (Transform t in g.transform._children) Clone(t.gameObject, copy.transform);
                return copy;
            }
            GameObject clone = Clone(root, null);
            clone.name = root.name + "(Clone)";
            foreach (Component component in clonedComponents)
            {
                CopyFields(component, clones);
                if (component is MonoBehaviour mb) { mb._awoken = false; mb._started = false; }
                else if (component is Renderer r) r._ResetInstance();
                else if (component is MeshFilter f) f._ResetInstance();
            }
            foreach (Component component in clonedComponents) if (component) _Awaken(component);
            map = clones;
            return clone;
        }

        static void CopyFields(object target, Dictionary<object, object> map)
        {
            for (Type t = target.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(string)) continue;
                    if (t == typeof(Transform) && (f.Name == "_parent" || f.Name == "_children")) continue;
                    f.SetValue(target, Remap(f.GetValue(target), map));
                }
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out object r)) return r;
            Type t = v.GetType();
            if (v is Object || v is Delegate || t.IsValueType || v is string) return v;
            if (v is Array a)
            {
                var n = (Array)a.Clone();
                map[v] = n;
                if (!t.GetElementType().IsValueType) for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            if (t.IsGenericType && v is IList list)
            {
                var n = (IList)Activator.CreateInstance(t);
                map[v] = n;
                foreach (object e in list) n.Add(Remap(e, map));
                return n;
            }
            if (t.IsGenericType && v is IDictionary dict)
            {
                var n = (IDictionary)Activator.CreateInstance(t);
                map[v] = n;
                foreach (DictionaryEntry e in dict) n[Remap(e.Key, map)] = Remap(e.Value, map);
                return n;
            }
            bool own = t.Assembly == typeof(Object).Assembly || (t.IsDefined(typeof(SerializableAttribute), false) && !t.Assembly.GetName().Name.StartsWith("System") && t.Assembly != typeof(object).Assembly);
            if (!own) return v;
            object c = _memberwiseClone.Invoke(v, null);
            map[v] = c;
            CopyFields(c, map);
            return c;
        }
    }
}
