// Stand-in for the Unity engine (not rebuilt); Application.Run plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
	internal static List<GameObject> scene = new();

	public static GameObject Instantiate(GameObject original) {
		GameObject g = new();
		// Clones only the components, shallowly, onto a new active object with a fresh Transform;
		// Unity keeps the original's active state and copies its Transform.
		foreach (Component c in original.c) g.Attach((Component)c.MemberwiseClone());
		return g;
	}

	/// <summary>
	/// Removal happens at once here; Unity destroys at the end of the frame.
	/// </summary>
	public static void Destroy(Object o) {
		if (o is GameObject g) scene.Remove(g);
		else if (o is Component c) c.gameObject.c.Remove(c);
	}

	public static void DontDestroyOnLoad(GameObject g) => g.keep = true;
	internal static T[] Live<T>() => scene.Where(g => g.active).SelectMany(g => g.c).OfType<T>().ToArray();
	public static T FindObjectOfType<T>() => Live<T>().FirstOrDefault();
}

public class GameObject : Object {
	internal List<Component> c = new();
	internal bool active = true, keep;
	public string tag;
	public Transform transform = new();

	public GameObject() => scene.Add(this);

	internal T Attach<T>(T n) where T : Component {
		n.gameObject = this;
		c.Add(n);
		if (active) {
			n.Call("Awake");
			n.Call("OnEnable");
		}
		return n;
	}

	public T AddComponent<T>() where T : Component, new() => Attach(new T());
	public T GetComponent<T>() => c.OfType<T>().FirstOrDefault();
	public bool CompareTag(string t) => tag == t;
	/// <summary>
	/// Only stores the flag; Unity also sends Awake, OnEnable or OnDisable.
	/// </summary>
	public void SetActive(bool value) => active = value;
	public void SendMessage(string method, object value) => c.ToList().ForEach(n => n.Call(method, value));
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	/// <summary>
	/// Searches only this object's components; Unity also searches child objects.
	/// </summary>
	public T[] GetComponentsInChildren<T>() => gameObject.c.OfType<T>().ToArray();
	public bool CompareTag(string t) => gameObject.CompareTag(t);

	/// <summary>
	/// Finds only non-public methods, so public Awake, Start, Update or message handlers are
	/// skipped, unlike Unity.
	/// </summary>
	internal object Call(string method, params object[] args) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;
	internal List<IEnumerator> routines;

	public void StartCoroutine(string method) {
		IEnumerator e = (IEnumerator)Call(method);
		if (e.MoveNext()) (routines ??= new()).Add(e);
	}
}

public class Transform : Component {
	public Vector3 position;
}

public record struct Vector3(float x, float y, float z) {
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a.Add(b.x - a.x, b.y - a.y, b.z - a.z, Math.Clamp(t, 0, 1));
	internal Vector3 Add(float dx, float dy, float dz, float t) => new(x + dx * t, y + dy * t, z + dz * t);
}

public static class Time {
	public static float deltaTime, unscaledDeltaTime = .02f, timeScale = 1;
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
}

public static class Random {
	public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Mathf {
	public const float PI = MathF.PI;
	public static float Sin(float f) => MathF.Sin(f);
	public static float Sign(float f) => f >= 0 ? 1 : -1;
}

public static class Application {
	public static int loadedLevel;

	public static void LoadLevel(int level) {
		loadedLevel = level;
		Object.scene.RemoveAll(g => !g.keep);
	}

	public static void Run(float seconds) {
		// Each frame lasts 0.02 s times timeScale; LateUpdate and FixedUpdate, which Unity calls,
		// are not called here.
		for (int i = (int)MathF.Round(seconds * 50); i > 0; i--) {
			Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
			foreach (MonoBehaviour b in Object.Live<MonoBehaviour>()) {
				if (!b.started) {
					b.started = true;
					b.Call("Start");
				}
				b.Call("Update");
				foreach (IEnumerator e in b.routines?.ToArray() ?? [])
					if (!(e.Current is WaitForSeconds w && (w.seconds -= Time.deltaTime) > 0) && !e.MoveNext()) b.routines.Remove(e);
			}
		}
	}
}

public class WaitForSeconds(float seconds) {
	public float seconds = seconds;
}

public class AudioClip(Action<float[]> read, Action<int> setPosition) : Object {
	public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, Action<float[]> read, Action<int> setPosition) => new(read, setPosition);

	public void GetData(float[] data, int offsetSamples) {
		setPosition(offsetSamples);
		read(data);
	}
}

public class AudioSource : Behaviour {
	public AudioClip clip;
	public void Play() { }
}

public static class AudioListener {
	public static float volume = 1;
}

public class Animator : Behaviour {
	Dictionary<string, float> floats = new();
	public void SetFloat(string name, float value) => floats[name] = value;
	/// <summary>
	/// Throws for an unset name; Unity returns 0 with a warning.
	/// </summary>
	public float GetFloat(string name) => floats[name];
}

public class Material : Object { }

public class MeshRenderer : Component {
	public Material material;
}

public class Collider : Component { }

public class BoxCollider : Collider {
	public bool isTrigger;
	public Vector3 size = new(1, 1, 1);
}

public record Collision(GameObject gameObject);

public class Rigidbody : Component {
	public Vector3 velocity;
	/// <summary>
	/// Adds force times 0.02 to velocity at once, ignoring mass; Unity applies it at the next
	/// physics step.
	/// </summary>
	public void AddForce(Vector3 force) => velocity = velocity.Add(force.x, force.y, force.z, .02f);
}

public static class PlayerPrefs {
	static Dictionary<string, int> ints = new();
	public static void SetInt(string key, int value) => ints[key] = value;
	/// <summary>
	/// Values live only in memory and are not persisted to disk, unlike Unity.
	/// </summary>
	public static int GetInt(string key) => ints.GetValueOrDefault(key);
}
