// Stand-in for the Unity engine (UnityEngine): the player loop. Engine is not Unity's API but the
// host's handle on it: register scene builders, run a frame, press a key, keep a prefab out of the scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const float step = 0.02f;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Object> destroying = new List<Object>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static int building;
		internal static string pendingLevel;
		public static bool quit;

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// The root objects of the loaded scene.
		public static List<GameObject> Roots { get { return objects.FindAll(o => o.transform.parent == null); } }

		// Keeps an object made while building out of the scene, as a prefab.
		public static void MakePrefab(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Component c in prefab.components) {
				components.Remove(c);
			}
			foreach (Transform child in prefab.transform.children) {
				MakePrefab(child.gameObject);
			}
		}

		// Down on the next frame, up on the one after.
		public static void PressKey(KeyCode key)
		{
			Input.down[key] = Time.frameCount + 1;
			Input.up[key] = Time.frameCount + 2;
		}

		public static void Frame()
		{
			Time.frameCount++;
			Time.time = Time.frameCount * step;
			for (int i = 0; i < components.Count; i++) {
				if (components[i] is MonoBehaviour m && !m.started && Live(m)) {
					m.started = true;
					Send(m, "Start");
				}
			}
			Each("FixedUpdate");
			Physics2D.Step();
			Each("Update");
			foreach (Coroutine co in routines.ToArray()) {
				if (!co.owner) {
					routines.Remove(co);
				} else if (co.Ready) {
					co.Step();
				}
			}
			EndFrame();
		}

		// The end of a frame: destroys, then a pending load. A click that the host plays between
		// frames ends with it, as a button pressed during Unity's frame would.
		public static void EndFrame()
		{
			foreach (Object o in destroying.ToArray()) {
				Remove(o);
			}
			destroying.Clear();
			if (pendingLevel != null) {
				Load();
			}
		}

		static void Load()
		{
			foreach (GameObject go in objects.ToArray()) {
				Remove(go);
			}
			routines.Clear();
			Physics2D.contacts.Clear();
			Application.loadedLevelName = pendingLevel;
			pendingLevel = null;
			building++;
			scenes[Application.loadedLevelName]();
			building--;
			foreach (Component c in components.ToArray()) {
				if (c is Behaviour b && b.enabled && b.gameObject.activeInHierarchy) {
					Send(b, "OnEnable");
				}
			}
		}

		static bool Live(MonoBehaviour m) { return m && m.enabled && m.gameObject.activeInHierarchy; }

		static void Each(string message)
		{
			for (int i = 0; i < components.Count; i++) {
				if (components[i] is MonoBehaviour m && m.started && Live(m)) {
					Send(m, message);
				}
			}
		}

		// OnEnable to the enabled behaviours of an object that has become active, and of its active children.
		internal static void Enable(GameObject go)
		{
			if (building > 0 || !go.activeInHierarchy || !objects.Contains(go)) {
				return;
			}
			foreach (Component c in go.components.ToArray()) {
				if (c is Behaviour b && b.enabled) {
					Send(b, "OnEnable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				Enable(child.gameObject);
			}
		}

		static void Remove(Object o)
		{
			GameObject go = (GameObject)o;
			go.transform.parent?.children.Remove(go.transform);
			Gone(go);
		}

		static void Gone(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) {
				c.destroyed = true;
				components.Remove(c);
			}
			foreach (Transform child in go.transform.children) {
				Gone(child.gameObject);
			}
		}

		// A message method, private ones too, found by name; what it throws is printed and the frame goes on.
		internal static void Send(Behaviour b, string message, object arg = null)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo method)) {
				method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(type, message)] = method;
			}
			if (method == null) {
				return;
			}
			try {
				method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}
}
