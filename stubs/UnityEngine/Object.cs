// Stand-in for the Unity engine (UnityEngine): objects, components and the scene hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name { get; set; }

		// A destroyed object compares equal to null, as in Unity.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b) {
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Engine.building++;
			// Only a GameObject can be cloned here; Unity's Instantiate also takes a component,
			// clones its object and returns the copied component.
			GameObject clone = ((GameObject)original).Clone(null);
			Engine.building--;
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Enable(clone);
			return clone;
		}

		// Gone at the end of the frame.
		public static void Destroy(Object obj) { Engine.destroying.Add(obj); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in Engine.components) {
				if (type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) {
					return c;
				}
			}
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) {
				Engine.Enable(this);
			}
		}
		public bool CompareTag(string tag) { return this.tag == tag; }

		public T GetComponent<T>()
		{
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return default(T);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			// No Awake is sent, unlike Unity, which calls Awake before OnEnable on a new
			// component.
			if (c is Behaviour b && Engine.building == 0 && activeInHierarchy) {
				Engine.Send(b, "OnEnable");
			}
			return c;
		}
		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (Engine.objects.Contains(this)) {
				Engine.components.Add(c);
			}
		}
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}
		void Collect<T>(List<T> found)
		{
			if (!activeInHierarchy) {
				return;
			}
			foreach (Component c in components) {
				if (c is T t) {
					found.Add(t);
				}
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Collect(found);
			}
		}

		// Only objects active in the hierarchy are found.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects) {
				if (go.name == name && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject go = new GameObject(name) { tag = tag, layer = layer, active = active };
			go.transform.parent = parent;
			go.transform.localPosition = transform.localPosition;
			go.transform.rotation = transform.rotation;
			foreach (Component c in components) {
				go.Attach(c.Copy());
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Clone(go.transform);
			}
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal Component Copy()
		{
			// A shallow copy: fields pointing at objects of the original still point there, unlike
			// Unity, which redirects references inside the cloned hierarchy to the clone's own
			// objects.
			Component c = (Component)MemberwiseClone();
			if (c is MonoBehaviour m) {
				m.started = false;
			}
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs to the first yield at once.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = this, routine = routine };
			co.Step();
			return co;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		float wakeTime;
		int wakeFrame;

		internal void Step()
		{
			Engine.routines.Remove(this);
			if (!routine.MoveNext()) {
				return;
			}
			wakeFrame = Time.frameCount + 1;
			wakeTime = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			Engine.routines.Add(this);
		}
		internal bool Ready { get { return Time.frameCount >= wakeFrame && Time.time >= wakeTime - 0.0001f; } }
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return _parent; }
			set {
				Vector3 world = position;
				if (_parent != null) {
					_parent.children.Remove(this);
				}
				_parent = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = world;
			}
		}
		// World position: a child moves with its parent.
		public Vector3 position
		{
			// Parent rotation and scale are ignored, unlike Unity, where both apply to a child's
			// world position.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}
		internal Transform root { get { return _parent == null ? this : _parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		// A direct child by name, inactive ones too.
		public Transform Find(string name)
		{
			// A path such as "a/b" is not followed, unlike Unity's Transform.Find.
			foreach (Transform child in children) {
				if (child.gameObject.name == name) {
					return child;
				}
			}
			return null;
		}

		// About the z axis only.
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			float rad = angle * Mathf.Deg2Rad;
			Vector3 d = position - point;
			float cos = (float)Math.Cos(rad), sin = (float)Math.Sin(rad);
			// Only the position moves; Unity's RotateAround also turns the object's rotation.
			position = point + new Vector3(d.x * cos - d.y * sin, d.x * sin + d.y * cos, d.z);
		}
	}
}
