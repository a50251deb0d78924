// Stand-in for the Unity engine: objects, components and behaviours, written from the calls in src/.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Base of every engine object; a destroyed one converts to false and equals null.
	/// </summary>
	public class Object {
		public string name;
		internal bool destroyed; // Set when the engine destroys it

		internal virtual bool Gone () {
			return this.destroyed;
		}

		public static implicit operator bool (Object obj) {
			return !ReferenceEquals (obj, null) && !obj.Gone ();
		}

		public static bool operator == (Object a, Object b) {
			bool aLive = a, bLive = b;
			return (aLive || bLive) ? ReferenceEquals (a, b) : true;
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		/// <summary>
		/// An active copy of a GameObject with its children and components, a root of the scene, awake at once.
		/// </summary>
		public static Object Instantiate (Object original) {
			GameObject copy = Engine.Copy ((GameObject)original, null);
			Engine.Wake (copy);
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.Copy ((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake (copy);
			return copy;
		}

		/// <summary>
		/// Destroys a GameObject and its children at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.Mark ((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}

		/// <summary>
		/// The components of type T on active objects, older objects first.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Component {
			List<T> found = new List<T> ();
			foreach (GameObject obj in Engine.objects)
				if (obj.activeInHierarchy)
					found.AddRange (obj.GetComponents<T> ());
			return found.ToArray ();
		}
	}

	public class GameObject : Object {
		public Transform transform;
		public int layer;
		internal bool active = true;
		internal bool kept; // DontDestroyOnLoad
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			this.transform = new Transform ();
			this.transform.gameObject = this;
			Engine.objects.Add (this);
		}

		public bool activeSelf {
			get { return this.active; }
		}

		internal bool activeInHierarchy {
			get { return this.active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			this.active = value;
			Engine.Wake (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			this.components.Add (component);
			Engine.Wake (this);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			T[] found = this.GetComponents<T> ();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponents<T> () where T : Component {
			return this.components.FindAll (c => c is T && c).ConvertAll (c => (T)c).ToArray ();
		}

		public T GetComponentInParent<T> () where T : Component {
			for (Transform t = this.transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T> ();
				if (!ReferenceEquals (found, null))
					return found;
			}
			return null;
		}

		/// <summary>
		/// The first active object of that name, older objects first, skipping those marked for destruction.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy && !Engine.doomed.Contains (o));
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool awake; // Awake has run
		internal bool started; // Start has run

		public Transform transform {
			get { return this.gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return this.gameObject.GetComponent<T> ();
		}

		internal override bool Gone () {
			return this.destroyed || this.gameObject.destroyed;
		}

		/// <summary>
		/// A copy with its fields as they are, on another object, not yet awake.
		/// </summary>
		internal Component CopyTo (GameObject owner) {
			Component copy = (Component)this.MemberwiseClone ();
			copy.gameObject = owner;
			copy.awake = copy.started = false;
			return copy;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// Calls the method of that name after delay seconds of game time, even on an inactive object.
		/// </summary>
		public void Invoke (string methodName, float time) {
			Engine.Later (this, time, () => Engine.Send (this, methodName));
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.Step (this, routine);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	/// <summary>
	/// Positions are world positions: a parent does not move its children.
	/// </summary>
	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return this.parentTransform; }
			set {
				if (this.parentTransform != null)
					this.parentTransform.children.Remove (this);
				this.parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		/// <summary>
		/// Moves in world space, the one space the scripts use.
		/// </summary>
		public void Translate (Vector3 translation, Space relativeTo) {
			this.position += translation;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			this.rotation = this.rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}

		public void Rotate (Vector3 eulers) {
			this.Rotate (eulers.x, eulers.y, eulers.z);
		}

		/// <summary>
		/// A direct child of that name, active or not.
		/// </summary>
		public Transform FindChild (string name) {
			return this.children.Find (c => c.gameObject.name == name);
		}

		public IEnumerator GetEnumerator () {
			return new List<Transform> (this.children).GetEnumerator ();
		}
	}
}
