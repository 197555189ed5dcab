// Stand-in for the Unity engine: the object model (objects, components, game objects, transforms).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b) {
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		// Done at the end of the frame that is due, t scaled seconds from now.
		public static void Destroy(Object obj, float t) {
			if (obj) Host.destroys.Add(new KeyValuePair<double, Object>(Time.now + t, obj));
		}

		// An array of the asked type, so that "as T[]" works.
		public static Object[] FindObjectsOfType(Type type) {
			var found = new List<Component>();
			foreach (GameObject g in GameObject.all)
				if (g.activeInHierarchy) found.AddRange(g.components.FindAll(type.IsInstanceOfType));
			Array result = Array.CreateInstance(type, found.Count);
			Array.Copy(found.ToArray(), result, found.Count);
			return (Object[])result;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			var copies = new Dictionary<Object, Object>();
			foreach (GameObject g in source.Hierarchy()) {
				copies[g] = (Object)g.MemberwiseClone();
				foreach (Component c in g.components) copies[c] = (Object)c.MemberwiseClone();
			}
			// Fields that point inside the copied hierarchy point at the copies.
			foreach (Object copy in copies.Values) {
				for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue(copy);
						if (v is Object o && copies.ContainsKey(o)) f.SetValue(copy, copies[o]);
						else if (v is IList && IsObjectList(f.FieldType)) {
							IList fresh = v is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(f.FieldType, v);
							for (int i = 0; i < fresh.Count; i++)
								if (fresh[i] is Object e && copies.ContainsKey(e)) fresh[i] = copies[e];
							f.SetValue(copy, fresh);
						}
					}
				}
			}
			foreach (Object copy in copies.Values) {
				if (copy is GameObject g) GameObject.all.Add(g);
				if (copy is Component c) c.OnCopy();
			}
			GameObject root = (GameObject)copies[source];
			root.transform.parentTransform = null;
			root.transform.SetWorld(position, rotation);
			root.activeSelf = true;
			root.Refresh();
			return root;
		}

		static bool IsObjectList(Type t) {
			Type e = t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : null;
			return e != null && typeof(Object).IsAssignableFrom(e);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.InChildren<T>().ToArray(); }

		// Called when the component's object, or the component, may have been enabled or disabled.
		internal virtual void Refresh() { }
		// Clears what a copy must not share with its original.
		internal virtual void OnCopy() { }
		// Removes the component for good.
		internal virtual void Kill() { destroyed = true; }
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set { isEnabled = value; Refresh(); }
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();

		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		internal bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			c.Refresh();
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}

		// The object itself first, then its active children.
		public T GetComponentInChildren<T>() where T : Component {
			List<T> found = InChildren<T>();
			return found.Count > 0 ? found[0] : null;
		}

		internal List<T> InChildren<T>() where T : Component {
			var found = new List<T>();
			foreach (GameObject g in Hierarchy())
				if (g == this || g.activeInHierarchy)
					foreach (Component c in g.components) if (c is T t && !c.destroyed) found.Add(t);
			return found;
		}

		// This object and everything under it, parents before children.
		internal List<GameObject> Hierarchy() {
			var list = new List<GameObject> { this };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform child in list[i].transform.children) list.Add(child.gameObject);
			return list;
		}

		public void SetActive(bool value) {
			activeSelf = value;
			Refresh();
		}

		internal void Refresh() {
			foreach (GameObject g in Hierarchy())
				foreach (Component c in g.components.ToArray()) c.Refresh();
		}

		// Every component of that type on any object, active or not.
		internal static T[] All<T>() {
			return all.SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return all.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Transform : Component {
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				SetWorld(p, r);
				gameObject.Refresh();
			}
		}

		internal void SetWorld(Vector3 p, Quaternion r) {
			rotation = r;
			position = p;
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Transform GetChild(int i) { return children[i]; }
		public Vector3 TransformDirection(Vector3 v) { return rotation * v; }
		public Vector3 InverseTransformDirection(Vector3 v) { return Quaternion.Inverse(rotation) * v; }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
	}
}
