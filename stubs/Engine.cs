// Stand-in for the Unity engine's scene and frame loop (not Unity's code): objects, components,
// Start/Update, Invoke, coroutines, delayed Destroy and level loading, driven by the host through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			if (!Alive(a) || !Alive(b))
				return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj) { Engine.Destroy(obj); }
		public static void Destroy(Object obj, float t) { Engine.Schedule(obj, t, false, () => Engine.Destroy(obj)); }

		public static GameObject Instantiate(GameObject original) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.SetActive(original.activeSelf);
			copy.layer = original.layer;
			copy.tag = original.tag;
			copy.transform.position = original.transform.position;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
				copy.Attach((Component)c.MemberwiseClone());
			foreach (Transform child in original.transform) {
				GameObject childCopy = Instantiate(child.gameObject);
				childCopy.name = child.name;
				childCopy.transform.SetParent(copy.transform);
			}
			return copy;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		bool active = true;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			transform = new Transform();
			Attach(transform);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only sets the flag, with no OnEnable or OnDisable call, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }
		public Component AddComponent(Type type) { return Attach((Component)Activator.CreateInstance(type)); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return transform.GetComponentsInChildren<T>(includeInactive); }

		internal Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour b) {
				b.started = false;
				Engine.behaviours.Add(b);
			}
			// Awake runs at once even on an inactive object, unlike Unity, which waits until the
			// object is first active.
			Engine.Call(c, "Awake");
			return c;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(b, methodName, value);
		}

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			List<T> found = new List<T>();
			Collect(transform, includeInactive, found);
			return found.ToArray();
		}
		static void Collect<T>(Transform t, bool includeInactive, List<T> found) {
			if (!includeInactive && !t.gameObject.activeInHierarchy)
				return;
			found.AddRange(t.gameObject.components.OfType<T>());
			foreach (Transform child in t)
				Collect(child, includeInactive, found);
		}
	}

	public class Transform : Component, IEnumerable {
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		/// <summary>
		/// Position is world-only, so moving a parent leaves its children where they are, unlike
		/// Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public void SetParent(Transform p) {
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null)
				p.children.Add(this);
		}
		public void Rotate(float x, float y, float z) { eulerAngles = eulerAngles + new Vector3(x, y, z); }
		/// <summary>
		/// Matches a direct child's name only, whereas Unity also accepts a path with slashes.
		/// </summary>
		public Transform Find(string childName) { return children.FirstOrDefault(c => c.name == childName); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class Behaviour : Component {
		internal bool started;
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) { Engine.Schedule(this, time, false, () => Engine.Call(this, methodName)); }
		public void StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForSecondsRealtime {
		internal float seconds;
		public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The host's side of the engine: frames, key presses and the scene loader.</summary>
	public static class Engine {
		class Timer {
			public Object owner;
			public bool realtime;
			public double at;
			public Action run;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Behaviour> behaviours = new List<Behaviour>();
		static List<Timer> timers = new List<Timer>();
		static double scaledTime, realTime;
		static HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		/// <summary>Builds level n; Application.LoadLevel calls it after destroying every object.</summary>
		public static Action<int> SceneLoader;

		public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

		public static void KeyUp(KeyCode key) { keysNext.Add(key); }

		public static void Frame(float seconds) {
			keysUp = keysNext;
			keysNext = new HashSet<KeyCode>();
			Time.deltaTime = seconds * Time.timeScale;
			scaledTime += Time.deltaTime;
			realTime += seconds;
			foreach (Behaviour b in behaviours.ToList())
				if (Runs(b) && !b.started) {
					b.started = true;
					Call(b, "Start");
				}
			foreach (Behaviour b in behaviours.ToList())
				if (Runs(b) && b.started)
					Call(b, "Update");
			foreach (Timer t in timers.ToList()) {
				// Only a destroyed owner cancels a timer, so coroutines keep running while their
				// object is inactive, unlike Unity, which stops them.
				if (!t.owner)
					timers.Remove(t);
				else if ((t.realtime ? realTime : scaledTime) >= t.at) {
					timers.Remove(t);
					t.run();
				}
			}
		}

		public static void Run(float seconds, float frame = 1f / 30) {
			for (float gone = 0; gone < seconds - 1e-4f; gone += frame)
				Frame(frame);
		}

		static bool Runs(Behaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Schedule(Object owner, float delay, bool realtime, Action run) {
			timers.Add(new Timer { owner = owner, realtime = realtime, at = (realtime ? realTime : scaledTime) + delay, run = run });
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine) {
			if (!owner || !routine.MoveNext())
				return;
			object wait = routine.Current;
			if (wait is WaitForSecondsRealtime real)
				Schedule(owner, real.seconds, true, () => Step(owner, routine));
			else
				Schedule(owner, wait is WaitForSeconds w ? w.seconds : 0, false, () => Step(owner, routine));
		}

		internal static void Call(object target, string method, object value = null) {
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		internal static void Destroy(Object obj) {
			if (!obj)
				return;
			// The object compares equal to null at once, unlike Unity, where it does so only after
			// the current frame's updates.
			obj.destroyed = true;
			if (obj is GameObject go) {
				foreach (Transform child in go.transform)
					Destroy(child.gameObject);
				go.transform.SetParent(null);
				foreach (Component c in go.components)
					c.destroyed = true;
				objects.Remove(go);
			} else if (obj is Component c) {
				c.gameObject.components.Remove(c);
			}
			behaviours.RemoveAll(b => !b);
		}

		internal static void LoadLevel(int level) {
			foreach (GameObject go in objects.ToList())
				Destroy(go);
			timers.Clear();
			Application.loadedLevel = level;
			SceneLoader(level);
		}
	}
}
