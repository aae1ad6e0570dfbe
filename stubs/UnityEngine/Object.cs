// Stand-in for the Unity engine (not the engine itself): objects, components and transforms,
// holding only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>Clones the object and its components (not its children) into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			foreach (Component c in source.components.Where(c => !(c is Transform))) {
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				clone.started = false;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copy;
		}

		public static void Destroy(Object obj, float t) {
			// Only the GameObject itself leaves the object list, after t seconds; its children
			// stay and no OnDisable or OnDestroy is sent, unlike Unity, which destroys the
			// children and sends both.
			Engine.Start(null, Engine.Later(t, () => Engine.objects.Remove((GameObject)obj)), null);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool awake;
		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Active objects only, as in Unity.</summary>
		public static GameObject Find(string name) {
			return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			// Hiding sends no OnDisable, unlike Unity; only the coroutines whose owners are now
			// inactive stop.
			if (!value)
				Engine.routines.RemoveAll(r => r.owner != null && !r.owner.gameObject.activeInHierarchy);
			else if (!was)
				Engine.Wake(this);
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type) {
			return components.Find(c => c.GetType().Name == type);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// A message that no script handles is dropped silently, unlike Unity's default, which logs
		/// an error.
		/// </summary>
		public void SendMessage(string methodName, params object[] args) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				Engine.Call(b, methodName, args);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) {
			Engine.Start(this, routine, null);
		}

		public void StartCoroutine(string methodName, object value) {
			Engine.Start(this, Engine.Call(this, methodName, value) as IEnumerator, methodName);
		}

		public void StopCoroutine(string methodName) {
			Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}

		/// <summary>Runs even after the object is hidden, as Unity's Invoke does.</summary>
		public void Invoke(string methodName, float time) {
			Engine.Start(null, Engine.Later(time, () => Engine.Call(this, methodName)), null);
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	/// <summary>Position and rotation are kept relative to the parent, so children move with it; no scale.</summary>
	public class Transform : Component {
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return _parent; }
			// The local position is kept, so a reparented object's world position moves, unlike
			// Unity's parent setter, which keeps the world position.
			set {
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Translate(Vector3 translation) {
			position += rotation * translation;
		}

		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}

		/// <summary>A direct child by name, inactive ones too.</summary>
		public Transform FindChild(string name) {
			return children.Find(c => c.gameObject.name == name);
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public int childCount { get { return children.Count; } }
	}
}
