/*
 * Stand-in for the Unity engine, which is not rebuilt here: objects and components, the frame with
 * its script messages, coroutines and Invoke, scene loads, time, input, PlayerPrefs and the device
 * calls, with only the members that the scripts call. Engine is the host's side of it: the example
 * player registers and loads the scenes, runs frames and sets an input axis through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>
		/// Destroys the object at once, children first, and removes it from the scene list. Unity
		/// defers destruction to the end of the frame, so here == null already holds on the next
		/// line.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject g) {
				foreach (Transform child in g.transform.children.ToArray())
					Destroy(child.gameObject);
				g.transform.parent = null;
				g.components.ForEach(c => c.destroyed = true);
				Engine.objects.Remove(g);
			} else {
				((Component)o).gameObject.components.Remove((Component)o);
			}
			o.destroyed = true;
		}

		/// <summary>
		/// Copies only the name, tag, layer and active state, while Unity clones the whole object
		/// with its components and children. The original must be a GameObject here.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			copy.SetActive(source.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy as T;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				Engine.behaviours.Add(behaviour);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T[] GetComponentsInChildren<T>()
		{
			return components.OfType<T>().Concat(transform.children.Where(t => t.gameObject.activeSelf)
				.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		static IEnumerable<GameObject> Active { get { return Engine.objects.Where(o => o.activeInHierarchy); } }
		public static GameObject Find(string name) { return Active.FirstOrDefault(o => o.name == name); }
		/// <summary>
		/// A tag that is not defined gives null here, or an empty array from
		/// FindGameObjectsWithTag, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Active.FirstOrDefault(o => o.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Active.Where(o => o.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Engine.clock + time)); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 point)
		{
			Vector3 d = point - position;
			float flat = MathF.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler(-MathF.Atan2(d.y, flat) * Mathf.Rad2Deg, MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class Camera : Behaviour { }
	public class Terrain : Behaviour { }
	public class Collider : Component { }
	public class HingeJoint : Component { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("Sound: " + clip.name); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		/// <summary>
		/// Returns the shared first material, while Unity's Renderer.material gives the renderer
		/// its own copy.
		/// </summary>
		public Material material { get { return materials[0]; } }
	}

	public class Material
	{
		public readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
		public override string ToString() { return string.Join(" ", offsets.Select(o => o.Key + o.Value)); }
	}

	public class Collision
	{
		public readonly GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Each frame lasts a fixed 0.02 seconds times timeScale, while Unity measures each frame's
		/// real time.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameSeconds * timeScale; } }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loaded; } }
		public static void LoadLevel(int index) { Engine.pending = index; }
		/// <summary>
		/// A name that is not registered sets no pending load and prints nothing, while Unity logs
		/// an error.
		/// </summary>
		public static void LoadLevel(string name) { Engine.pending = Engine.scenes.FindIndex(s => s.name == name); }
		public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("The device vibrates"); }
	}

	public static class Input
	{
		/// <summary>
		/// An axis never set gives 0, unlike Unity, which throws for an axis not set up in the
		/// input settings.
		/// </summary>
		public static float GetAxis(string axisName) { return Engine.axes.TryGetValue(axisName, out float v) ? v : 0; }
	}

	public struct LayerMask
	{
		/// <summary>
		/// Only Default is known here, while Unity also returns the indexes of its other built-in
		/// and project layers, such as UI.
		/// </summary>
		public static int NameToLayer(string layerName) { return layerName == "Default" ? 0 : -1; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs are kept as key=value lines in this file, which is read and rewritten on every
		/// call. Unity keeps them in memory and writes them on Save or on quit.
		/// </summary>
		public const string FilePath = "PlayerPrefs.txt";

		static Dictionary<string, string> Read()
		{
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (File.Exists(FilePath))
				foreach (string[] pair in File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).Where(p => p.Length == 2))
					prefs[pair[0]] = pair[1];
			return prefs;
		}

		static void Write(Dictionary<string, string> prefs) { File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value)); }
		public static bool HasKey(string key) { return Read().ContainsKey(key); }
		public static int GetInt(string key) { return Read().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0; }
		public static string GetString(string key) { return Read().TryGetValue(key, out string v) ? v : ""; }
		public static void DeleteAll() { Write(new Dictionary<string, string>()); }

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			Write(prefs);
		}
	}

	public static class Engine
	{
		public const float FrameSeconds = 0.02f;
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public double until; public int frame; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static double clock;
		internal static int loaded, pending = -1;
		static int frame;

		/// <summary>Every object of the loaded scene, inactive ones too, in the order they were made.</summary>
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }
		public static string SceneName { get { return scenes[loaded].name; } }
		public static void AddScene(string name, Action build) { scenes.Add((name, build)); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		/// <summary>Destroys the scene's objects and builds the scene registered at this index.</summary>
		public static void Load(int index)
		{
			foreach (GameObject o in objects.ToArray())
				Object.Destroy(o);
			behaviours.Clear();
			routines.Clear();
			invokes.Clear();
			loaded = index;
			pending = -1;
			Console.WriteLine("Scene: " + SceneName);
			scenes[index].build();
		}

		/// <summary>One frame: Start, Update, coroutines and Invoke, LateUpdate, then a pending load.</summary>
		public static void Frame()
		{
			frame++;
			clock += Time.deltaTime;
			for (int i = 0; i < behaviours.Count; i++) {
				MonoBehaviour b = behaviours[i];
				if (!b.started && b != null && b.isActiveAndEnabled) {
					b.started = true;
					Send(b, "Start");
				}
			}
			Message("Update");
			foreach (Routine r in routines.ToArray()) {
				if (r.owner == null || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (r.frame < frame && clock >= r.until - 1e-6)
					Step(r);
			}
			foreach (var call in invokes.Where(c => clock >= c.due - 1e-6).ToArray()) {
				invokes.Remove(call);
				if (call.owner != null)
					Send(call.owner, call.method);
			}
			Message("LateUpdate");
			if (pending >= 0)
				Load(pending);
		}

		static void Message(string method)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && b != null && b.isActiveAndEnabled)
					Send(b, method);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			if (!owner.gameObject.activeInHierarchy) {
				Console.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return;
			}
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			r.frame = frame;
			bool more = false;
			try {
				more = r.steps.MoveNext();
			} catch (Exception e) {
				Report(e, r.owner, "coroutine");
			}
			if (!more)
				routines.Remove(r);
			else
				r.until = r.steps.Current is WaitForSeconds wait ? clock + wait.seconds : 0;
		}

		/// <summary>Calls the script method of that name, whatever its access, as the engine's messages do;
		/// nothing when the script has none. An exception is printed, as Unity's console does.</summary>
		public static void Send(Component target, string method, params object[] args)
		{
			(Type, string, int) key = (target.GetType(), method, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo m)) {
				for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null)
				return;
			try {
				m.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Report(e.InnerException, target, method);
			}
		}

		static void Report(Exception e, Component where, string method)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + where.GetType().Name + "." + method + ")");
		}
	}
}
