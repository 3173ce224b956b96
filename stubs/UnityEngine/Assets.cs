// Stands in for the Unity engine: art, sound, animation, rendering, camera and collider (blank: they hold their values and draw nothing).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        internal Texture2D() { }
        /// <summary>
        /// Only stores the size; no pixel data exists, unlike Unity's Texture2D.
        /// </summary>
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public sealed class Sprite : Object { }

    public class TextAsset : Object
    {
        internal TextAsset() : this("") { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; set; }
        public override string ToString() => text;
    }

    public sealed class Shader : Object { }

    public class Material : Object
    {
        Dictionary<string, object> _properties = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            name = source.name; shader = source.shader; color = source.color; mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale;
            _properties = new Dictionary<string, object>(source._properties);
        }
        internal Material() { }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        /// <summary>
        /// Always reports success and activates nothing; Unity's SetPass sets the pass up for
        /// rendering.
        /// </summary>
        public bool SetPass(int pass) => true;
        public void SetFloat(string propertyName, float value) { _properties[propertyName] = value; }
        public void SetTexture(string propertyName, Texture texture) { _properties[propertyName] = texture; }
    }

    public sealed class Mesh : Object
    {
        List<int[]> _subMeshes = new List<int[]> { new int[0] };
        Vector3[] _vertices = new Vector3[0];
        Vector2[] _uv = new Vector2[0];
        Color[] _colors = new Color[0];
        public Vector3[] vertices { get => (Vector3[])_vertices.Clone(); set => _vertices = (Vector3[])value.Clone(); }
        public Vector2[] uv { get => (Vector2[])_uv.Clone(); set => _uv = (Vector2[])value.Clone(); }
        public Color[] colors { get => (Color[])_colors.Clone(); set => _colors = (Color[])value.Clone(); }
        /// <summary>
        /// There is no check that indices stay within vertices; Unity reports an error for such
        /// triangles.
        /// </summary>
        public int[] triangles { get => _subMeshes.SelectMany(s => s).ToArray(); set { _subMeshes = new List<int[]> { value ?? new int[0] }; } }
        public int[] GetIndices(int submesh) => submesh < _subMeshes.Count ? (int[])_subMeshes[submesh].Clone() : new int[0];
        /// <summary>
        /// Empty: this Mesh has no bounds at all, whereas Unity recomputes them from the vertices.
        /// </summary>
        public void RecalculateBounds() { }
        public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; _subMeshes = new List<int[]> { new int[0] }; }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class Renderer : Component
    {
        Material _instance;
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }
        public Material material
        {
            get
            {
                if (_instance == null || _instance != sharedMaterial)
                {
                    _instance = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
                    sharedMaterial = _instance;
                }
                return _instance;
            }
            set { _instance = value; sharedMaterial = value; }
        }
        internal void _ResetInstance() { _instance = null; }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        Mesh _mesh;
        public Mesh sharedMesh { get; set; }
        public Mesh mesh
        {
            get
            {
                if (_mesh == null || _mesh != sharedMesh)
                {
                    _mesh = sharedMesh != null ? (Mesh)Instantiate(sharedMesh) : new Mesh();
                    sharedMesh = _mesh;
                }
                return _mesh;
            }
            set { _mesh = value; sharedMesh = value; }
        }
        internal void _ResetInstance() { _mesh = null; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Treats every collider as a box from center and size, scaled by lossyScale and turned by
        /// rotation; Unity tests the collider's own shape.
        /// </summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            if (!enabled || !gameObject.activeInHierarchy) return false;
            Transform t = transform;
            Quaternion inv = Quaternion.Inverse(t.rotation);
            Vector3 s = t.lossyScale;
            Vector3 o = inv * (ray.origin - t.position), d = inv * ray.direction;
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float lo = (center[i] - size[i] * 0.5f) * s[i], hi = (center[i] + size[i] * 0.5f) * s[i];
                if (lo > hi) { float x = lo; lo = hi; hi = x; }
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo || o[i] > hi) return false;
                    continue;
                }
                float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
                if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
                tMin = Math.Max(tMin, t1); tMax = Math.Min(tMax, t2);
                if (tMin > tMax) return false;
            }
            float dist = tMin >= 0f ? tMin : tMax;
            if (dist < 0f || dist > maxDistance) return false;
            // Only collider is filled; Unity also gives the hit point, normal and distance.
            hitInfo = new RaycastHit { collider = this };
            return true;
        }
    }

    public sealed class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public int cullingMask = -1;
        public float aspect => Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;

        public static Camera main
        {
            get
            {
                Camera[] all = FindObjectsOfType<Camera>();
                // Falls back to any camera when none is tagged MainCamera and ignores enabled;
                // Unity's Camera.main gives only an enabled tagged camera, or null.
                return all.FirstOrDefault(c => c.gameObject.tag == "MainCamera") ?? all.FirstOrDefault();
            }
        }
        /// <summary>
        /// Unity's Camera.current is the camera now rendering and null otherwise; here it is always
        /// main.
        /// </summary>
        public static Camera current => main;

        public Ray ScreenPointToRay(Vector3 p)
        {
            Transform t = transform;
            float nx = (p.x / Screen.width) * 2f - 1f, ny = (p.y / Screen.height) * 2f - 1f;
            if (orthographic)
                return new Ray(t.position + t.rotation * new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, 0f), t.forward);
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Ray(t.position, t.rotation * new Vector3(nx * h * aspect, ny * h, 1f));
        }
    }

    /// <summary>
    /// Every GL call here is empty, so nothing is drawn, unlike Unity's immediate-mode GL.
    /// </summary>
    public static class GL
    {
        public const int TRIANGLE_STRIP = 5, QUADS = 7;
        public static bool wireframe { get; set; }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void TexCoord(Vector3 v) { }
        public static void Vertex3(float x, float y, float z) { }
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void SetRevertBackfacing(bool revertBackFaces) { }
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; internal set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float time { get; set; }
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }
        /// <summary>
        /// Plays no sound; time moves only through _Advance.
        /// </summary>
        public void Play() { isPlaying = true; time = 0f; }
        public void Stop() { isPlaying = false; time = 0f; }

        internal void _Advance(float dt)
        {
            if (!isPlaying) return;
            float length = clip != null ? clip.length : 0f;
            time += dt;
            if (length > 0f && time >= length)
            {
                if (loop) time %= length;
                else Stop();
            }
            else if (length <= 0f && !loop) Stop();
        }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public sealed class AnimationState
    {
        public string name;
        public float time;
        public float speed = 1f;
        public float length;
        public bool enabled;
        public float normalizedTime { get => length > 0f ? time / length : 0f; set => time = value * length; }
        public static implicit operator bool(AnimationState s) => s != null;
    }

    public sealed class Animation : Behaviour
    {
        List<AnimationState> _states = new List<AnimationState>();

        public void AddClip(string name, float length)
        {
            _states.RemoveAll(s => s.name == name);
            _states.Add(new AnimationState { name = name, length = length });
        }
        public AnimationState this[string name] => _states.FirstOrDefault(s => s.name == name);
        public bool isPlaying => _states.Any(s => s.enabled);
        public bool Play() => _states.Count > 0 && Play(_states[0].name);
        public bool Play(string name)
        {
            AnimationState state = this[name];
            if (state == null) return false;
            foreach (AnimationState s in _states) if (s != state) { s.enabled = false; s.time = 0f; }
            state.enabled = true;
            return true;
        }
        /// <summary>
        /// Switches at once with no blend; Unity fades over fadeLength seconds.
        /// </summary>
        public void CrossFade(string name, float fadeLength) => Play(name);
        public void Stop() { foreach (AnimationState s in _states) { s.enabled = false; s.time = 0f; } }
        public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0f; }

        internal void _Advance(float dt)
        {
            // A state's time runs past its length and the state stays enabled, so isPlaying stays
            // true; Unity ends a clip that does not loop.
            foreach (AnimationState s in _states) if (s.enabled) s.time += dt * s.speed;
        }
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) => new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        /// <summary>
        /// Interpolates straight lines between keys; Unity's curve uses the keys' tangents.
        /// </summary>
        public float Evaluate(float time)
        {
            if (keys == null || keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                {
                    float span = keys[i].time - keys[i - 1].time;
                    return span <= 0f ? keys[i].value : keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (time - keys[i - 1].time) / span;
                }
            return keys[keys.Length - 1].value;
        }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha, time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    public class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) { this.colorKeys = colorKeys; this.alphaKeys = alphaKeys; }
        public Color Evaluate(float time)
        {
            Color c = Interpolate(colorKeys.Select(k => (k.time, (Vector4)k.color)).ToArray(), time);
            c.a = Interpolate(alphaKeys.Select(k => (k.time, new Vector4(k.alpha, 0f, 0f, 0f))).ToArray(), time).x;
            return c;
        }
        static Vector4 Interpolate((float time, Vector4 value)[] keys, float t)
        {
            if (keys.Length == 0) return new Vector4(1f, 1f, 1f, 1f);
            keys = keys.OrderBy(k => k.time).ToArray();
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (t <= keys[i].time)
                {
                    float span = keys[i].time - keys[i - 1].time;
                    float f = span <= 0f ? 1f : (t - keys[i - 1].time) / span;
                    return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * f;
                }
            return keys[keys.Length - 1].value;
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit { get; set; } = true;
        /// <summary>
        /// Both Emit overloads do nothing; Unity's legacy emitter spawns particles.
        /// </summary>
        public void Emit() { }
        public void Emit(int count) { }
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void Clear() { }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }
}
