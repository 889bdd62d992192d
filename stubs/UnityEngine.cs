// Stand-in for the part of Unity that the scripts call, with the player loop (Engine) that a host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class GameObject {
	/// <summary>
	/// This stub accepts any string as a tag, whereas Unity throws when a tag that is not defined
	/// in the project is assigned.
	/// </summary>
	public string tag = "Untagged";
	public bool activeSelf { get; private set; } = true;
	public Transform transform { get; }
	internal readonly List<Component> components = new();

	public GameObject(string name) {
		transform = new Transform { gameObject = this };
		Engine.scene.Add(this);
	}

	public T AddComponent<T>() where T : Component {
		T c = Activator.CreateInstance<T>();
		c.gameObject = this;
		components.Add(c);
		if (activeSelf) Wake(c);
		return c;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public void SetActive(bool value) {
		if (activeSelf == value) return;
		activeSelf = value;
		// An Awake may hide the object again; the rest then hear nothing.
		foreach (Component c in components.ToArray())
			if (!value) c.Call("OnDisable");
			else if (activeSelf) Wake(c);
	}

	/// <summary>
	/// A component that lacks the method is skipped silently here, whereas Unity's SendMessage logs
	/// an error when nothing receives the message.
	/// </summary>
	public void SendMessage(string methodName, object value = null) {
		foreach (Component c in components.ToArray()) c.Call(methodName, value);
	}

	void Wake(Component c) {
		if (!c.awake) { c.awake = true; c.Call("Awake"); }
		if (activeSelf) c.Call("OnEnable");
	}
}

public class Component {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	internal bool awake, started;

	public bool CompareTag(string tag) => gameObject.tag == tag;
	public T GetComponent<T>() => gameObject.GetComponent<T>();

	internal void Call(string method, object value = null) {
		var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
	}
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
}
public class Behaviour : Component { public bool enabled = true; }
public class MonoBehaviour : Behaviour {
	/// <summary>
	/// Like Unity, this runs the first step at once, but it returns nothing, and the routine keeps
	/// running after its object is hidden, which Unity would stop.
	/// </summary>
	public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
}
public class Collider : Component { }
public class Rigidbody : Component { public Vector3 velocity; }
public class Renderer : Component { public Material sharedMaterial; }
public class MeshRenderer : Renderer { }
public class AudioSource : Behaviour {
	public bool isPlaying { get; private set; }
	public void Play() => isPlaying = true;
	public void Stop() => isPlaying = false;
}
public class Sprite { }
public class Material {
	readonly Dictionary<string, object> values = new();
	T Get<T>(string name) => (T)values.GetValueOrDefault(name, default(T));
	public void SetColor(string name, Color value) => values[name] = value;
	public Color GetColor(string name) => Get<Color>(name);
	public void SetVector(string name, Vector4 value) => values[name] = value;
	public Vector4 GetVector(string name) => Get<Vector4>(name);
}

public record struct Vector3(float x, float y, float z) {
	public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
	public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
	public static Vector3 forward => new(0, 0, 1);
	public static Vector3 one => new(1, 1, 1);
	public float magnitude => ((N.Vector3)this).Length();
	public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
	public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;
}
public record struct Vector4(float x, float y, float z, float w) {
	public static implicit operator Vector4(Vector3 v) => new(v.x, v.y, v.z, 0);
}
public record struct Quaternion(N.Quaternion q) {
	public static Quaternion identity => new(N.Quaternion.Identity);
	public static Vector3 operator *(Quaternion r, Vector3 v) => N.Vector3.Transform(v, r.q);
}
public record struct Matrix4x4(N.Matrix4x4 m) {
	public static Matrix4x4 TRS(Vector3 t, Quaternion r, Vector3 s) =>
		new(N.Matrix4x4.CreateScale(s) * N.Matrix4x4.CreateFromQuaternion(r.q) * N.Matrix4x4.CreateTranslation(t));
	public Vector3 MultiplyPoint3x4(Vector3 point) => N.Vector3.Transform(point, m);
}
public record struct Color(float r, float g, float b, float a = 1) {
	public static Color green => new(0, 1, 0);
	public static Color yellow => new(1, 0.92f, 0.016f);
	public static Color red => new(1, 0, 0);
	public static Color operator *(Color c, float f) => new(c.r * f, c.g * f, c.b * f, c.a * f);
}

public enum KeyCode { None, R }
public static class Input {
	internal static KeyCode down;
	public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == down;
}
public static class Time { public static float deltaTime; }
public static class PlayerPrefs {
	static readonly Dictionary<string, int> ints = new();
	/// <summary>
	/// Values live only in memory for this run, whereas Unity keeps them between runs.
	/// </summary>
	public static void SetInt(string key, int value) => ints[key] = value;
	public static int GetInt(string key) => ints.GetValueOrDefault(key);
}
public static class Application {
	public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
}
public static class Random {
	public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}
public static class Debug {
	/// <summary>
	/// This prints the line instead of drawing it, which is what lets the tests count the calls.
	/// </summary>
	public static void DrawLine(Vector3 start, Vector3 end, Color color) => Console.WriteLine($"DrawLine {start} {end} {color}");
}
public record WaitForSeconds(float seconds);
public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
public class ExecuteInEditMode : Attribute { }

public static class Engine {
	internal static readonly List<GameObject> scene = new();
	static readonly Dictionary<IEnumerator, float> coroutines = new();
	static float now;

	// Start once, then Update, on each active object's behaviours; then the coroutines due.
	public static void Frame(float seconds, KeyCode key = KeyCode.None) {
		Time.deltaTime = seconds;
		now += seconds;
		Input.down = key;
		foreach (GameObject go in scene.ToArray())
			foreach (Component c in go.components.ToArray())
				if (go.activeSelf && c is MonoBehaviour) {
					if (!c.started) { c.started = true; c.Call("Start"); }
					c.Call("Update");
				}
		foreach (IEnumerator routine in coroutines.Where(w => w.Value <= now).Select(w => w.Key).ToArray())
			Resume(routine);
	}

	public static void Clear() {
		scene.Clear();
		coroutines.Clear();
	}

	internal static void Resume(IEnumerator routine) {
		if (routine.MoveNext()) coroutines[routine] = now + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
		else coroutines.Remove(routine);
	}
}
