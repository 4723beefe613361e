// Stand-in for the Unity engine (namespace UnityEngine): objects, components, transforms, prefabs,
// Instantiate/Destroy, messages and the frame loop, as the game's scripts call them. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : false; }
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

		public static Object Instantiate(Object original) { return Engine.Instantiate(original); }

		public static void Destroy(Object obj)
		{
			if (!(obj is null)) Engine.pendingDestroy.Add(obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isActive = true;
		/// <summary>A template registered with Resources: it never runs and is never found.</summary>
		internal bool prefab;

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool active
		{
			get { return isActive; }
			set
			{
				if (isActive == value) return;
				isActive = value;
				// Turning an object off sends no OnDisable here; Unity sends it to each enabled
				// script.
				if (value) Engine.WakeAll(this, false);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (isActive && !prefab && Engine.building == 0) Engine.Wake(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T[] GetComponents<T>() where T : Component
		{
			return components.Where(c => !c.destroyed).OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			if (!isActive) return null;
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}

		public void SendMessage(string methodName, object value)
		{
			// A message that no script defines is dropped silently here; Unity's SendMessage by
			// default logs an error when nothing receives it.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Engine.Send(c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.isActive && !go.destroyed && !go.prefab && go.name == name) return go;
			return null;
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: changing it sends no OnEnable or OnDisable, as Unity's
		/// property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Engine.Print(message); }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 local;
		Vector3 scale = new Vector3(1, 1, 1);
		Vector3 localEuler;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale); }
		}

		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 localEulerAngles { get { return localEuler; } set { localEuler = value; } }

		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + Turn(parentTransform.eulerAngles, Vector3.Scale(parentTransform.lossyScale, local), 1); }
			set
			{
				if (parentTransform == null) { local = value; return; }
				Vector3 s = parentTransform.lossyScale, d = Turn(parentTransform.eulerAngles, value - parentTransform.position, -1);
				local = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}

		static readonly int[] turnOrder = { 2, 0, 1 }, turnBackOrder = { 1, 0, 2 };

		/// <summary>Turns v by Euler angles in degrees, z then x then y (way 1), or back (way -1).</summary>
		static Vector3 Turn(Vector3 euler, Vector3 v, int way)
		{
			foreach (int axis in way == 1 ? turnOrder : turnBackOrder)
			{
				double a = way * (axis == 0 ? euler.x : axis == 1 ? euler.y : euler.z) * Math.PI / 180;
				float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
				if (axis == 0) v = new Vector3(v.x, v.y * c - v.z * s, v.y * s + v.z * c);
				else if (axis == 1) v = new Vector3(v.x * c + v.z * s, v.y, -v.x * s + v.z * c);
				else v = new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
			}
			return v;
		}

		public Vector3 eulerAngles
		{
			// World angles are the parent's and the local ones added axis by axis; Unity composes
			// rotations, which gives other results once more than one axis turns.
			get { return parentTransform == null ? localEuler : parentTransform.eulerAngles + localEuler; }
			set { localEuler = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}

		/// <summary>Turns the forward axis toward a point: yaw about y, pitch about x.</summary>
		public void LookAt(Vector3 point)
		{
			Vector3 d = point - position;
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
			eulerAngles = new Vector3(pitch, yaw, 0);
		}

		public Transform Find(string path)
		{
			Transform at = this;
			foreach (string part in path.Split('/'))
			{
				at = at.children.FirstOrDefault(c => !c.destroyed && c.gameObject.name == part);
				if (at == null) return null;
			}
			return at;
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }
		public static Object Load(string path, Type type) { Object o = Load(path); return type.IsInstanceOfType(o) ? o : null; }

		/// <summary>Host side: registers a prefab (taken out of the scene, never run) or an asset.</summary>
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject go) Engine.MakePrefab(go);
			assets[path] = asset;
		}
	}

	public static class Application
	{
		internal static string pendingLevel;
		public static string loadedLevelName { get; internal set; } = "";
		public static bool quit;

		public static void LoadLevel(string name) { pendingLevel = name; }
		/// <summary>
		/// Quit only sets a flag and prints, and the frames go on until the host stops; Unity ends
		/// the application.
		/// </summary>
		public static void Quit() { quit = true; Engine.Print("Application.Quit"); }
	}

	/// <summary>The engine's loop and records, driven by the host program.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static int building;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>The host's scenes: the code that builds a scene by name, or null.</summary>
		public static Func<string, Action> scenes;
		static string missingLevel;
		/// <summary>Every exception a script threw inside a message.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		public static Action<string> output = Console.WriteLine;
		public const float frameTime = 1f / 60f;

		public static IEnumerable<GameObject> SceneObjects
		{
			get { return objects.Where(o => !o.destroyed && !o.prefab); }
		}

		internal static void Print(object message) { output(message == null ? "Null" : message.ToString()); }

		/// <summary>Objects made inside build() come to life together once it returns, as a scene file's do.</summary>
		public static void Build(Action build)
		{
			int first = objects.Count;
			building++;
			try { build(); }
			finally { building--; }
			foreach (GameObject go in objects.Skip(first).ToArray()) if (!go.prefab) WakeAll(go, true);
		}

		internal static void MakePrefab(GameObject go)
		{
			go.prefab = true;
			foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
		}

		internal static void WakeAll(GameObject go, bool ownOnly)
		{
			if (!go.isActive || go.prefab) return;
			foreach (Component c in go.components.ToArray()) if (!c.destroyed) Wake(c);
			if (!ownOnly)
				foreach (Transform child in go.transform.children.ToArray()) WakeAll(child.gameObject, false);
		}

		internal static void Wake(Component c)
		{
			if (!(c is MonoBehaviour mb)) { c.awoken = true; return; }
			if (!c.awoken)
			{
				c.awoken = true;
				Send(c, "Awake", null);
			}
			if (mb.enabled) Send(c, "OnEnable", null);
		}

		internal static Object Instantiate(Object original)
		{
			GameObject source = original is Component comp ? comp.gameObject : (GameObject)original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var copies = new List<(Component from, Component to)>();
			int first = objects.Count;
			building++;
			GameObject copy;
			try { copy = CloneObject(source, null, map, copies); }
			finally { building--; }
			foreach (var (from, to) in copies) CopyFields(from, to, map);
			copy.transform.position = source.transform.position;
			copy.name = source.name + "(Clone)";
			foreach (GameObject go in objects.Skip(first).ToArray()) if (go.transform.root == copy.transform) WakeAll(go, true);
			return original is Component c ? (Object)map[c] : copy;
		}

		static GameObject CloneObject(GameObject source, Transform parent, Dictionary<object, object> map, List<(Component, Component)> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.isActive = source.isActive;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copies.Add((source.transform, copy.transform));
			foreach (Component c in source.components.Skip(1))
			{
				if (c.destroyed) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(cc);
				map[c] = cc;
				copies.Add((c, cc));
			}
			if (parent != null)
			{
				copy.transform.parentTransform = parent;
				parent.children.Add(copy.transform);
			}
			foreach (Transform child in source.transform.children)
				if (!child.destroyed) CloneObject(child.gameObject, copy.transform, map, copies);
			return copy;
		}

		static readonly Assembly engineAssembly = typeof(Engine).Assembly;

		/// <summary>Copies what a Unity inspector would keep: public, non-static, non-[NonSerialized]
		/// fields of scripts; every field of the engine's own components.</summary>
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				bool own = t.Assembly == engineAssembly;
				var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly | (own ? BindingFlags.NonPublic : 0);
				foreach (FieldInfo f in t.GetFields(flags))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || f.Name == "parentTransform" || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					// Script fields of other class types stay at the copy's defaults, and private
					// fields are never copied; Unity also clones [Serializable] classes, List<T>
					// fields and [SerializeField] private fields.
					if (!own && !Serializable(f.FieldType)) continue;
					f.SetValue(to, MapValue(f.GetValue(from), map));
				}
			}
			if (from is Animation a) ((Animation)to).CopyStates(a);
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray) t = t.GetElementType();
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t);
		}

		static object MapValue(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue(value, out object mapped)) return mapped;
			if (value is System.Array arr)
			{
				if (arr.Rank != 1) return arr.Clone();
				System.Array copy = System.Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) copy.SetValue(MapValue(arr.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		/// <summary>Calls a message by name on a script (private or public, overrides count).</summary>
		internal static void Send(Component c, string methodName, object arg)
		{
			Type type = c.GetType();
			if (!methods.TryGetValue((type, methodName), out MethodInfo m))
			{
				m = null;
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(mi => mi.Name == methodName && mi.GetParameters().Length <= 1);
				methods[(type, methodName)] = m;
			}
			if (m == null) return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				errors.Add(e.InnerException);
				output("Exception in " + type.Name + "." + methodName + ": " + e.InnerException);
			}
		}

		static bool Running(Component c)
		{
			return !c.destroyed && c.awoken && c.gameObject.isActive && !c.gameObject.prefab && !c.gameObject.destroyed
				&& (!(c is Behaviour b) || b.enabled);
		}

		static void SendAll(List<Component> scripts, string methodName)
		{
			foreach (Component c in scripts)
				if (c.started && Running(c)) Send(c, methodName, null);
		}

		/// <summary>One frame in Unity's order; then the destroys and a pending LoadLevel.</summary>
		public static void Frame()
		{
			// Each frame lasts a fixed 1/60 s times timeScale; Unity measures real time between
			// frames.
			Time.deltaTime = frameTime * Time.timeScale;
			var scripts = SceneObjects.SelectMany(o => o.components).Where(c => c is MonoBehaviour).ToList();
			foreach (Component c in scripts)
				if (!c.started && Running(c)) { c.started = true; Send(c, "Start", null); }
			if (Time.timeScale > 0)
			{
				// Exactly one FixedUpdate a frame, with the frame's own step and none at timeScale
				// 0; Unity runs FixedUpdate at its separate fixed rate, zero or more times a
				// frame.
				SendAll(scripts, "FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			SendAll(scripts, "Update");
			foreach (Animation a in SceneObjects.SelectMany(o => o.components).OfType<Animation>().ToList()) a.Advance(Time.deltaTime);
			SendAll(scripts, "LateUpdate");
			GUI.drawn.Clear();
			// OnGUI goes out once a frame here; Unity calls it once per GUI event, often several
			// times a frame.
			SendAll(scripts, "OnGUI");
			FinishDestroys();
			Input.EndFrame();
			if (Application.pendingLevel != null) LoadNow();
		}

		/// <summary>
		/// Neither here nor in LoadNow do destroyed scripts get OnDisable or OnDestroy; Unity sends
		/// both.
		/// </summary>
		static void FinishDestroys()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] now = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in now)
				{
					if (o is GameObject go) DestroyObject(go);
					else if (o is Component c && !(c is Transform)) { c.destroyed = true; c.gameObject.components.Remove(c); }
				}
			}
			objects.RemoveAll(o => o.destroyed);
		}

		static void DestroyObject(GameObject go)
		{
			if (go.destroyed) return;
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
			foreach (Transform child in go.transform.children.ToArray()) DestroyObject(child.gameObject);
		}

		/// <summary>Unloads the scene's objects and builds the named one from the host's scenes; a
		/// name the host has no scene for is reported once and the current scene stays.</summary>
		static void LoadNow()
		{
			string level = Application.pendingLevel;
			Application.pendingLevel = null;
			Action build = scenes == null ? null : scenes(level);
			if (build == null)
			{
				if (level != missingLevel) output("no such scene: " + level);
				missingLevel = level;
				return;
			}
			missingLevel = null;
			foreach (GameObject go in SceneObjects.ToArray()) DestroyObject(go);
			objects.RemoveAll(o => o.destroyed);
			Physics.contacts.Clear();
			Application.loadedLevelName = level;
			output("scene loaded: " + level);
			Build(build);
		}

		/// <summary>Starts the program at its first scene, as the player does.</summary>
		public static void Load(string level)
		{
			Application.LoadLevel(level);
			LoadNow();
		}

		/// <summary>Forgets every object, prefab and record (a fresh program).</summary>
		public static void Reset()
		{
			objects.Clear();
			pendingDestroy.Clear();
			Resources.assets.Clear();
			Physics.contacts.Clear();
			errors.Clear();
			Application.pendingLevel = null;
			Application.loadedLevelName = "";
			Application.quit = false;
			Time.timeScale = 1;
			Input.Reset();
			Random.Reset();
		}
	}
}
