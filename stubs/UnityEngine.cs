// Stand-in for the Unity engine (UnityEngine), which can't be had here: only what the game's
// scripts call, plus Host, the engine's own loop (load a scene, step frames, send messages).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine.Events;

namespace UnityEngine {

  /// <summary>
  /// Unlike Unity, which makes == null true for a destroyed object, this Object defines no such
  /// operator, so a destroyed object still compares as non-null here.
  /// </summary>
  public class Object {
    public virtual string name { get; set; }

    /* deferred to the end of the frame, as Unity does */
    public static void Destroy(Object obj) { Host.ToDestroy.Add(obj); }
  }

  public class GameObject : Object {
    internal readonly List<Component> Components = new List<Component>();
    internal bool Destroyed;
    private bool _active = true;

    public Transform transform { get; }
    public GameObject gameObject => this;

    public GameObject(string name, params Type[] components) {
      this.name = name;
      transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
      Attach(transform);
      foreach (Type t in components.Where(t => t != typeof(RectTransform))) AddComponent(t);
      Host.Objects.Add(this);
    }

    public bool activeSelf => _active;
    public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value) {
      bool was = activeInHierarchy;
      _active = value;
      if (Host.Loaded && was != activeInHierarchy) Host.Activate(this, value);
    }

    private Component Attach(Component c) { c.gameObject = this; Components.Add(c); return c; }
    /// <summary>
    /// Unity runs Awake and OnEnable inside AddComponent when the object is active; this stub waits
    /// for Load, SetActive or the next frame's Start pass.
    /// </summary>
    public Component AddComponent(Type type) { return Attach((Component)Activator.CreateInstance(type)); }
    public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
    public T GetComponent<T>() { return Components.OfType<T>().FirstOrDefault(); }
    public Component GetComponent(Type type) { return Components.FirstOrDefault(type.IsInstanceOfType); }

    public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
      if (!includeInactive && !activeInHierarchy) return new T[0];
      return Components.OfType<T>().Concat(transform.Children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
    }
  }

  public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
  }

  public class Behaviour : Component {
    public bool enabled = true;
    internal bool Awoken, Started;
  }

  public class MonoBehaviour : Behaviour {
    public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
    public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Invokes.Add(new Host.PendingInvoke { Target = this, Method = methodName, Due = Time.time + time, Repeat = repeatRate }); }
    public void CancelInvoke(string methodName) { Host.Invokes.RemoveAll(i => i.Target == this && i.Method == methodName); }
  }

  public class Transform : Component, IEnumerable {
    internal readonly List<Transform> Children = new List<Transform>();
    private Transform _parent;
    public Vector3 localPosition;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localScale = Vector3.one;

    public Transform parent {
      get { return _parent; }
      // The local position is kept, so the world position moves; Unity's parent setter keeps the
      // world position and changes the local one.
      set { _parent?.Children.Remove(this); _parent = value; value?.Children.Add(this); }
    }

    /* parents move their children; their rotation and scale are not applied */
    public Vector3 position {
      get { return _parent == null ? localPosition : _parent.position + localPosition; }
      set { localPosition = _parent == null ? value : value - _parent.position; }
    }

    /// <summary>
    /// Only a direct child whose name matches exactly is found; Unity's Find also accepts paths
    /// such as "a/b".
    /// </summary>
    public Transform Find(string n) { return Children.Find(c => c.name == n); }
    public IEnumerator GetEnumerator() { return Children.ToList().GetEnumerator(); }
  }

  public class RectTransform : Transform {
    public Vector2 sizeDelta;
    public Vector2 anchoredPosition {
      // Unity measures anchoredPosition from the anchors and pivot; this stub reads and writes
      // localPosition's x and y directly.
      get { return localPosition; }
      set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
    }
  }

  public struct Vector2 {
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
    public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
  }

  public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new Vector3(0f, 0f, 0f);
    public static Vector3 one => new Vector3(1f, 1f, 1f);
    public float magnitude => Mathf.Sqrt(Dot(this, this));
    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
    public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

    /* degrees between the two directions; 0 when either is zero */
    public static float Angle(Vector3 from, Vector3 to) {
      float m = from.magnitude * to.magnitude;
      return m < 1e-6f ? 0f : (float)(Math.Acos(Math.Clamp(Dot(from, to) / m, -1f, 1f)) * 180.0 / Math.PI);
    }

    /* turns the direction through the angle between the two and lerps the length, by t in [0,1] */
    public static Vector3 Slerp(Vector3 a, Vector3 b, float t) {
      t = Mathf.Clamp01(t);
      float ma = a.magnitude, mb = b.magnitude;
      Vector3 lerp = a + (b - a) * t;
      if (ma < 1e-6f || mb < 1e-6f) return lerp;
      Vector3 na = a * (1f / ma), nb = b * (1f / mb);
      float dot = Math.Clamp(Dot(na, nb), -1f, 1f);
      Vector3 ortho = nb - na * dot;
      if (ortho.magnitude < 1e-6f) return lerp;
      double theta = Math.Acos(dot) * t;
      return (na * (float)Math.Cos(theta) + ortho * (1f / ortho.magnitude) * (float)Math.Sin(theta)) * (ma + (mb - ma) * t);
    }
  }

  public struct Quaternion {
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
      System.Numerics.Quaternion q = System.Numerics.Quaternion.Slerp(new System.Numerics.Quaternion(a.x, a.y, a.z, a.w), new System.Numerics.Quaternion(b.x, b.y, b.z, b.w), Mathf.Clamp01(t));
      return new Quaternion(q.X, q.Y, q.Z, q.W);
    }
  }

  public struct Color {
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
  }

  public struct Bounds {
    public Vector3 center, size;
    public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
  }

  public static class Mathf {
    public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
    public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
    public static float Clamp01(float f) { return Math.Clamp(f, 0f, 1f); }
    public static int Max(int a, int b) { return Math.Max(a, b); }
    public static int Min(int a, int b) { return Math.Min(a, b); }
  }

  public static class Time {
    public static float time { get; internal set; }
    public static float deltaTime { get; internal set; }
  }

  public static class Debug {
    public static void Log(object message) { Console.WriteLine(message); }
    public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
  }

  /* kept in a JSON file so that the next start sees them; a test points FilePath at its own file */
  public static class PlayerPrefs {
    public static string FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
    private static Dictionary<string, string> _data;
    private static string _readFrom;

    private static Dictionary<string, string> Data {
      get {
        if (_readFrom != FilePath) {
          _data = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
          _readFrom = FilePath;
        }
        return _data;
      }
    }

    public static string GetString(string key, string defaultValue = "") { return Data.TryGetValue(key, out string v) ? v : defaultValue; }
    /// <summary>
    /// int.Parse throws here on a stored value that is not an integer, and keys are untyped, so
    /// GetString also reads what SetInt stored; Unity keeps the types apart and returns the
    /// default.
    /// </summary>
    public static int GetInt(string key, int defaultValue = 0) { return Data.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue; }
    public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

    public static void SetString(string key, string value) {
      Data[key] = value;
      // Every set rewrites the whole file at once, where Unity writes to disk only on Save or on
      // quitting.
      File.WriteAllText(FilePath, JsonConvert.SerializeObject(_data));
    }
  }

  /* the device's screen; the start sets it */
  public static class Screen {
    public static int width = 1920, height = 1080;
    public static float dpi = 400f;
  }

  public enum RuntimePlatform { LinuxPlayer, WindowsEditor }

  public static class Application {
    /// <summary>
    /// Read from the assembly's version as major.minor.build; Unity takes it from the player
    /// settings.
    /// </summary>
    public static string version => typeof(Application).Assembly.GetName().Version.ToString(3);
    public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
  }

  public static class Random {
    private static readonly System.Random _random = new System.Random();
    /// <summary>
    /// max is never returned, since NextDouble stays below 1; Unity's float Range can return max.
    /// </summary>
    public static float Range(float min, float max) { return min + (float)_random.NextDouble() * (max - min); }
    public static int Range(int min, int max) { return _random.Next(min, max); }
  }

  /* the device: it counts the vibrations asked of it */
  public static class Handheld {
    public static int VibrateCount;
    public static void Vibrate() { VibrateCount++; }
  }

  public class Camera : Behaviour {
    /// <summary>
    /// The first camera on any active object, enabled or not, in creation order; Unity's main is
    /// the first enabled camera tagged MainCamera.
    /// </summary>
    public static Camera main => Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
  }

  public class Sprite : Object {
    /* a blank placeholder of 100 by 100 pixels at 100 pixels a unit */
    public Bounds bounds = new Bounds(Vector3.zero, new Vector3(1f, 1f, 0f));
  }

  public class SpriteRenderer : Behaviour {
    public Sprite sprite;
  }

  public class Collider2D : Behaviour {
  }

  public class AudioClip : Object {
  }

  /* the speaker: it keeps the names of what it played */
  public class AudioSource : Behaviour {
    public AudioClip clip;
    public bool loop;
    public readonly List<string> Played = new List<string>();
    public void Play() { Played.Add(clip.name); Debug.Log("Playing " + clip.name); }
  }

  public class TextAsset : Object {
    public string text;
  }

  public static class Resources {
    /* a TextAsset from the output's Resources folder; missing art and sound: a blank placeholder named by its path */
    public static T Load<T>(string path) where T : Object, new() {
      if (typeof(T) != typeof(TextAsset)) return new T { name = path };
      string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").FirstOrDefault();
      return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
    }
  }

  /// <summary>
  /// The engine's loop: Load wakes the scene's active objects, Step runs frames of 1/60 s (Start,
  /// Update, due Invokes, tweens, deferred Destroys), SendMessageToAll calls a method on every
  /// active component that has it.
  /// </summary>
  public static class Host {
    internal class PendingInvoke { public MonoBehaviour Target; public string Method; public float Due, Repeat; }

    public static readonly List<GameObject> Objects = new List<GameObject>();
    internal static readonly List<PendingInvoke> Invokes = new List<PendingInvoke>();
    internal static readonly List<Func<bool>> Updaters = new List<Func<bool>>();
    internal static readonly List<Object> ToDestroy = new List<Object>();
    internal static bool Loaded;

    public static void Clear() {
      Objects.Clear(); Invokes.Clear(); Updaters.Clear(); ToDestroy.Clear();
      Loaded = false;
      Time.time = 0f;
    }

    public static void Load() {
      Loaded = true;
      foreach (GameObject o in Objects.Where(o => o.transform.parent == null && o.activeSelf).ToList()) Activate(o, true);
    }

    public static void Step(float seconds) {
      for (int i = Math.Max(1, (int)Math.Round(seconds * 60f)); i > 0; i--) Frame();
    }

    public static void SendMessageToAll(string method, params object[] args) {
      foreach (Behaviour b in ActiveBehaviours()) Send(b, method, args);
    }

    private static void Frame() {
      // Every frame is exactly 1/60 s; Unity's deltaTime follows the real frame time.
      Time.deltaTime = 1f / 60f;
      Time.time += Time.deltaTime;
      foreach (Behaviour b in ActiveBehaviours().Where(b => !b.Started)) {
        if (!b.Awoken) Wake(b);
        b.Started = true;
        Send(b, "Start");
      }
      foreach (Behaviour b in ActiveBehaviours().Where(b => b.Started)) Send(b, "Update");
      foreach (PendingInvoke i in Invokes.OrderBy(i => i.Due).ToList()) {
        if (!Invokes.Contains(i) || i.Due > Time.time) continue;
        if (i.Repeat >= 0f) i.Due += i.Repeat; else Invokes.Remove(i);
        Send(i.Target, i.Method);
      }
      foreach (Func<bool> u in Updaters.ToList()) if (!u()) Updaters.Remove(u);
      foreach (Object o in ToDestroy.ToList()) DestroyNow(o);
      ToDestroy.Clear();
    }

    private static List<Behaviour> ActiveBehaviours() {
      return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components.OfType<Behaviour>()).Where(b => b.enabled).ToList();
    }

    private static void Wake(Behaviour b) {
      b.Awoken = true;
      Send(b, "Awake");
      if (b.enabled) Send(b, "OnEnable");
    }

    /* Awake and OnEnable, or OnDisable, down the part of the tree that changed */
    internal static void Activate(GameObject o, bool on) {
      foreach (Behaviour b in o.Components.OfType<Behaviour>().ToList()) {
        if (on && !b.Awoken) Wake(b);
        else if (b.Awoken && b.enabled) Send(b, on ? "OnEnable" : "OnDisable");
      }
      foreach (Transform c in o.transform) if (c.gameObject.activeSelf) Activate(c.gameObject, on);
    }

    private static void DestroyNow(Object obj) {
      // No OnDestroy is sent, and a removed component gets no OnDisable, whereas Unity calls both.
      if (obj is Component c) { c.gameObject.Components.Remove(c); return; }
      GameObject o = (GameObject)obj;
      if (o.Destroyed) return;
      if (o.activeInHierarchy) Activate(o, false);
      o.transform.parent = null;
      foreach (GameObject d in o.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject)) {
        d.Destroyed = true;
        Objects.Remove(d);
      }
      Invokes.RemoveAll(i => i.Target.gameObject.Destroyed);
    }

    private static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

    internal static void Send(Component target, string method, params object[] args) {
      (Type, string) key = (target.GetType(), method);
      if (!_methods.TryGetValue(key, out MethodInfo m)) {
        _methods[key] = m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      }
      try {
        m?.Invoke(target, args);
      } catch (TargetInvocationException e) {
        // as in Unity, a script's exception is logged and the frame goes on
        Debug.LogError(e.InnerException);
      }
    }
  }
}

/* named by a script's using; nothing in it is called */
namespace UnityEngine.SceneManagement {
}
