// Stand-in for the Unity engine: the object model that src/ calls, the registered assets under
// Resources, and the frame loop that the engine's player would run. It renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name { get; set; }

		public static Object Instantiate (Object original) {
			if (original == null) {
				throw new ArgumentException ("The Object you want to instantiate is null.");
			}
			return ((GameObject) original).Clone ();
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = (GameObject) Instantiate (original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.doomed.Add ((GameObject) obj);
		}

		/// <summary>
		/// The components of that type on active objects, in hierarchy order.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Object {
			return Engine.Components ().OfType<T> ().ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component Clone (GameObject owner) {
			Component c = (Component) MemberwiseClone ();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool awoken;
		internal bool started;

		internal override Component Clone (GameObject owner) {
			Behaviour b = (Behaviour) base.Clone (owner);
			b.awoken = false;
			b.started = false;
			return b;
		}
	}

	public class MonoBehaviour : Behaviour {
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.roots.Add (this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// A RectTransform takes the place of the Transform, as in the engine; add it before parenting.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			if (c is Transform) {
				components.Remove (transform);
				transform = c as Transform;
			}
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> () {
			return Engine.Components (this, false).OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		internal GameObject Clone () {
			GameObject g = (GameObject) MemberwiseClone ();
			g.components = components.Select (c => c.Clone (g)).ToList ();
			g.transform = g.GetComponent<Transform> ();
			Engine.roots.Add (g);
			foreach (Transform child in transform.children) {
				child.gameObject.Clone ().transform.SetParent (g.transform, false);
			}
			return g;
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform> ();
		private Transform parentTransform;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value); }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		public Transform Find (string name) {
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}

		public void SetParent (Transform newParent, bool worldPositionStays = true) {
			Vector3 world = position;
			Detach ();
			parentTransform = newParent;
			if (newParent == null) {
				Engine.roots.Add (gameObject);
			} else {
				newParent.children.Add (this);
			}
			if (worldPositionStays) {
				position = world;
			}
		}

		internal void Detach () {
			if (parentTransform == null) {
				Engine.roots.Remove (gameObject);
			} else {
				parentTransform.children.Remove (this);
			}
		}

		internal override Component Clone (GameObject owner) {
			Transform t = (Transform) base.Clone (owner);
			t.parentTransform = null;
			t.children = new List<Transform> ();
			return t;
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}

	/// <summary>
	/// Serves the assets that the start registers, as the project's Resources folders would.
	/// </summary>
	public static class Resources {
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		/// <summary>
		/// Stand-in only: registers an asset under its path. A registered object leaves the scene.
		/// </summary>
		public static void Add (string path, Object asset) {
			assets[path] = asset;
			if (asset is GameObject) {
				((GameObject) asset).transform.Detach ();
			}
		}

		public static Object Load (string path) {
			Object asset;
			assets.TryGetValue (path, out asset);
			return asset;
		}

		public static T Load<T> (string path) where T : Object {
			return Load (path) as T;
		}

		public static Object[] LoadAll (string path, Type systemTypeInstance) {
			return assets.Where (a => a.Key.StartsWith (path + "/") && systemTypeInstance.IsInstanceOfType (a.Value)).Select (a => a.Value).ToArray ();
		}
	}

	/// <summary>
	/// Stand-in only: the frame loop that the engine's player runs over the scene's objects.
	/// </summary>
	public static class Engine {
		internal static List<GameObject> roots = new List<GameObject> ();
		internal static List<GameObject> doomed = new List<GameObject> ();

		/// <summary>
		/// Awake once an object is active, every Start before the first Update of its behaviour,
		/// Update for enabled behaviours on active objects, then the frame's Destroy calls.
		/// </summary>
		public static void Frame () {
			List<MonoBehaviour> all = Components ().OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour b in all.Where (b => !b.awoken && b.gameObject.activeInHierarchy)) {
				b.awoken = true;
				Call (b, "Awake");
			}
			foreach (MonoBehaviour b in all.Where (b => b.awoken && !b.started && Runs (b))) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (MonoBehaviour b in all.Where (b => b.started && Runs (b))) {
				Call (b, "Update");
			}
			DestroyDoomed ();
		}

		/// <summary>
		/// Unloads the scene and its assets, as loading another scene would.
		/// </summary>
		public static void Clear () {
			doomed.AddRange (roots);
			DestroyDoomed ();
			Resources.assets.Clear ();
		}

		static bool Runs (MonoBehaviour b) {
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Call (MonoBehaviour b, string method) {
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		static void DestroyDoomed () {
			List<GameObject> now = doomed;
			doomed = new List<GameObject> ();
			foreach (GameObject g in now.Distinct ()) {
				foreach (MonoBehaviour b in Components (g, false).OfType<MonoBehaviour> ().Where (b => b.awoken).ToList ()) {
					Call (b, "OnDestroy");
				}
				g.transform.Detach ();
			}
		}

		internal static List<Component> Components () {
			return roots.SelectMany (r => Components (r, true)).ToList ();
		}

		internal static IEnumerable<Component> Components (GameObject g, bool activeOnly) {
			if (activeOnly && !g.activeSelf) {
				return Enumerable.Empty<Component> ();
			}
			return g.components.Concat (g.transform.children.SelectMany (c => Components (c.gameObject, activeOnly)));
		}
	}
}
