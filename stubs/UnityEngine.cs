// Stand-in for the Unity engine: only the members that the game's scripts, the other stand-ins and the
// host call. Engine, at the end, is the frame loop that Unity's player runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero => new Vector2(0, 0);
	public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { t = Mathf.Clamp01(t); return new Vector2(a.x * (1 - t) + b.x * t, a.y * (1 - t) + b.y * t); }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public struct Vector4 {
	public float x, y, z, w;
	public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white => new Color(1, 1, 1);
	public static Color red => new Color(1, 0, 0);
	public static Color green => new Color(0, 1, 0);
	public static Color blue => new Color(0, 0, 1);
	public static Color yellow => new Color(1, 1, 0);
	public static Color cyan => new Color(0, 1, 1);
	public static Color magenta => new Color(1, 0, 1);
	// At t = 1 this gives exactly b.
	public static Color Lerp(Color a, Color b, float t) {
		t = Mathf.Clamp01(t);
		return new Color(a.r * (1 - t) + b.r * t, a.g * (1 - t) + b.g * t, a.b * (1 - t) + b.b * t, a.a * (1 - t) + b.a * t);
	}
	public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
	public static bool operator ==(Color p, Color q) => p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a;
	public static bool operator !=(Color p, Color q) => !(p == q);
	public override bool Equals(object o) => o is Color c && c == this;
	public override int GetHashCode() => (r, g, b, a).GetHashCode();
	public override string ToString() => $"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
}

public struct Quaternion {
	public float x, y, z, w;
	const float Rad = MathF.PI / 180;
	Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
	N.Quaternion n => new N.Quaternion(x, y, z, w);
	public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
	internal Quaternion inverse => new Quaternion(N.Quaternion.Inverse(n));
	// Degrees, turned about Z, then X, then Y.
	public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad));
	public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
	public static Quaternion LookRotation(Vector3 f) => Euler(-MathF.Asin(f.y / f.magnitude) / Rad, MathF.Atan2(f.x, f.z) / Rad, 0);
	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.n, b.n, Mathf.Clamp01(t)));
	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.n * b.n);
	public static Vector3 operator *(Quaternion q, Vector3 v) { var r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.n); return new Vector3(r.X, r.Y, r.Z); }
	public Vector3 eulerAngles => new Vector3(Deg(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
		Deg(MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))), Deg(MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
	static float Deg(float r) { float d = r / Rad % 360; return d < 0 ? d + 360 : d; }
}

public static class Mathf {
	public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	public static float Clamp01(float value) => Clamp(value, 0, 1);
	public static int FloorToInt(float f) => (int)MathF.Floor(f);
}

public static class Random {
	static System.Random rng = new System.Random();
	public static void InitState(int seed) => rng = new System.Random(seed);
	public static int Range(int min, int max) => rng.Next(min, max);
}

public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
public class ExecuteInEditMode : Attribute { }
public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
public enum KeyCode { None, Escape }

public class GameObject {
	public string name, tag = "Untagged";
	public int layer;
	bool active = true;
	internal readonly List<Component> components = new List<Component>();
	public Transform transform { get; }
	public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }
	public bool activeSelf => active;
	public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	public void SetActive(bool value) => active = value;
	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	public T AddComponent<T>() where T : Component, new() { T c = new T { gameObject = this }; components.Add(c); return c; }
	public Renderer renderer => GetComponent<Renderer>();
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public void SendMessage(string methodName, object value = null) {
		if (!Send(methodName, value)) Console.WriteLine($"SendMessage {methodName} has no receiver!");
	}
	// Every method of that name on the behaviours, private or disabled ones too.
	internal bool Send(string methodName, object value) {
		bool found = false;
		foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) found |= b.Call(methodName, value);
		return found;
	}
	public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
}

public class Component {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public string name => gameObject.name;
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	public Renderer renderer => gameObject.renderer;
	public Rigidbody rigidbody => gameObject.rigidbody;
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour {
	internal bool started, on;
	public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
	internal bool Call(string methodName, object value = null) {
		MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		return m != null;
	}
}

// World values compose the parents' rotations and positions; there is no scale.
public class Transform : Component {
	public Transform parent;
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	Quaternion parentRotation => parent == null ? Quaternion.identity : parent.rotation;
	Vector3 parentPosition => parent == null ? new Vector3() : parent.position;
	public Vector3 position { get => parentRotation * localPosition + parentPosition; set => localPosition = parentRotation.inverse * (value - parentPosition); }
	public Quaternion rotation { get => parentRotation * localRotation; set => localRotation = parentRotation.inverse * value; }
	public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
	public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
}

public class Material { public Color color = Color.white; }
public class Renderer : Component { public Material[] materials = { new Material() }; }

public class Rigidbody : Component {
	public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
	public void MoveRotation(Quaternion rot) => rotation = rot;
}

public class Camera : Behaviour {
	public int cullingMask = -1;
	public float orthographicSize = 1;
	public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
		.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
	// An orthographic view around the camera's position, not turned.
	public Vector3 WorldToViewportPoint(Vector3 p) {
		Vector3 d = p - transform.position;
		return new Vector3(0.5f + d.x / (2 * orthographicSize * Screen.width / Screen.height), 0.5f + d.y / (2 * orthographicSize), d.z);
	}
}

// Kept in a text file, a key and its value a line, written at once.
public static class PlayerPrefs {
	static Dictionary<string, string> prefs = new Dictionary<string, string>();
	static string file;
	public static string path {
		get => file;
		set { file = value; prefs = File.Exists(value) ? File.ReadAllLines(value).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>(); }
	}
	public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
	public static string GetString(string key, string defaultValue = "") => prefs.GetValueOrDefault(key, defaultValue);
	public static void SetInt(string key, int value) => SetString(key, value.ToString());
	public static void SetString(string key, string value) { prefs[key] = value; Save(); }
	public static void DeleteKey(string key) { prefs.Remove(key); Save(); }
	static void Save() { if (file != null) File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value)); }
}

public static class Application {
	public static int loadedLevel { get; internal set; }
	public static bool quitting;
	public static void LoadLevel(string name) => Engine.pending = name;
	public static void LoadLevel(int index) => LoadLevel(Engine.scenes[index]);
	public static void Quit() { quitting = true; Console.WriteLine("quit"); }
}

public static class Input {
	public static Vector3 mousePosition;
	internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
	public static void Press(KeyCode key) => down.Add(key);
	public static bool GetKeyDown(KeyCode key) => down.Contains(key);
}

public static class Time {
	public static float timeScale = 1;
	public static float unscaledDeltaTime => 0.02f;
	public static float deltaTime => unscaledDeltaTime * timeScale;
}

public static class Screen { public static int width = 1280, height = 720; }
public static class AudioListener { public static float volume = 1; }
public static class Shader { public static int globalMaximumLOD; }

public static class QualitySettings {
	static int level;
	public static int GetQualityLevel() => level;
	public static void SetQualityLevel(int index) => level = index;
}

// The frame loop: the loaded scene's objects, their behaviours' messages, Invoke and LoadLevel.
public static class Engine {
	public static readonly List<GameObject> objects = new List<GameObject>();
	public static string[] scenes = { };
	public static Action<string> builder;
	internal static string pending;
	internal static float time;
	internal static readonly List<(MonoBehaviour b, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();

	// The old scene's objects go, their started behaviours told OnDestroy; statics and PlayerPrefs stay.
	static void Load(string name) {
		foreach (MonoBehaviour b in Behaviours()) if (b.started) b.Call("OnDestroy");
		objects.Clear();
		invokes.Clear();
		Application.loadedLevel = Array.IndexOf(scenes, name);
		builder(name);
		Console.WriteLine("loaded " + name);
	}

	public static void Frame() {
		time += Time.deltaTime;
		List<MonoBehaviour> all = Behaviours();
		foreach (MonoBehaviour b in all) if (On(b) != b.on) { b.on = !b.on; b.Call(b.on ? "OnEnable" : "OnDisable"); }
		foreach (MonoBehaviour b in all) if (On(b) && !b.started) { b.started = true; b.Call("Start"); }
		Run(all, "FixedUpdate");
		Run(all, "Update");
		foreach (var i in invokes.Where(i => i.due <= time).ToList()) { invokes.Remove(i); i.b.Call(i.method); }
		Run(all, "LateUpdate");
		Input.down.Clear();
		if (pending != null) { string name = pending; pending = null; Load(name); }
	}

	static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
	static bool On(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;
	static void Run(List<MonoBehaviour> all, string method) { foreach (MonoBehaviour b in all) if (b.started && On(b)) b.Call(method); }
}

}
