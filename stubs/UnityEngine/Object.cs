// Stand-in for the Unity engine, which can't run here: the objects and components that the game's
// scripts use, with only the members that they call. Written for this project, not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null and converts to false.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal void CheckAlive() {
			if (destroyed) {
				throw new MissingReferenceException("The object of type " + GetType().Name + " has been destroyed.");
			}
		}

		/// <summary>
		/// A clone of a prefab object, with copies of its components' field values, that gets Awake at once.
		/// </summary>
		public static Object Instantiate(Object original) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.components.Clear();
			foreach (Component c in source.components) {
				copy.components.Add(c.CloneTo(copy));
			}
			Engine.Awake(copy);
			return copy;
		}

		/// <summary>
		/// Done at the end of the frame in which t seconds have passed, sending OnDestroy.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f) {
			float due;
			if (!Engine.destroyAt.TryGetValue(obj, out due) || Engine.time + t < due) {
				Engine.destroyAt[obj] = Engine.time + t;
			}
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool kept;

		/// <summary>
		/// The new object belongs to the loaded level until Engine.MakePrefab takes it out.
		/// </summary>
		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform {
			get {
				CheckAlive();
				return GetComponent<Transform>();
			}
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.go = this;
			components.Add(c);
			return c;
		}

		public bool CompareTag(string t) {
			return tag == t;
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string t) {
			return Engine.objects.Find(o => o.tag == t);
		}

		public static GameObject[] FindGameObjectsWithTag(string t) {
			return Engine.objects.FindAll(o => o.tag == t).ToArray();
		}
	}

	public class Component : Object {
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject {
			get {
				CheckAlive();
				return go;
			}
		}
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public bool CompareTag(string t) {
			return gameObject.CompareTag(t);
		}

		internal Component CloneTo(GameObject owner) {
			Component c = (Component)MemberwiseClone();
			c.go = owner;
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class UnityException : Exception {
		public UnityException() {}
		public UnityException(string message) : base(message) {}
	}

	public class MissingReferenceException : Exception {
		public MissingReferenceException(string message) : base(message) {}
	}

	public class HideInInspector : Attribute {}
}
