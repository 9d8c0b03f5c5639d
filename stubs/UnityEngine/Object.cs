// Stand-in for Unity's object model: objects, components, behaviours and messages, driven by Host frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Destroys the object, its children and its components at once, unlike Unity, which only
		/// marks the object and removes it after the current frame's update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
				foreach (Component c in go.components.ToArray()) Destroy(c);
				if (go.transform.parent) go.transform.parent.children.Remove(go.transform);
				Host.objects.Remove(go);
			}
			else if (obj is Component c)
			{
				Host.Send(c, "OnDestroy", null);
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		/// <summary>Clones a GameObject tree with its components; references inside the tree point at the clones.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject root = original is Component oc ? oc.gameObject : original as GameObject;
			var map = new Dictionary<object, object>();
			var added = new List<Component>();
			// The root copy keeps the original's name, unlike Unity, which appends (Clone) to the
			// name of the instantiated root.
			GameObject copy = CloneTree(root, null, map, added);
			foreach (Component c in added)
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						f.SetValue(c, v != null && map.TryGetValue(v, out object mapped) ? mapped : v);
					}
			Host.Awaken(added);
			return original is Component ? (T)map[original] : copy as T;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<Component> added)
		{
			var go = new GameObject(src.name) { tag = src.tag, active = src.active };
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				// Every field, private or not, is copied here and then remapped, unlike Unity,
				// which copies only serialized fields and leaves the rest at their defaults.
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = go;
				go.components.Add(clone);
				map[c] = clone;
				added.Add(clone);
				clone.Cloned();
			}
			foreach (Transform child in src.transform.children.ToArray()) CloneTree(child.gameObject, go.transform, map, added);
			return go;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only sets the flag, unlike Unity, where SetActive also calls OnEnable or OnDisable on
		/// the object's behaviours.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}

		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

		public Component AddComponent(string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == className && typeof(Component).IsAssignableFrom(t)) return Add((Component)Activator.CreateInstance(t));
			return null;
		}

		Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			Host.Awaken(new List<Component> { c });
			return c;
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool found = false;
			foreach (Component c in components.ToArray()) found |= Host.Send(c, methodName, value);
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogWarning("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool found = false;
			for (Transform t = transform; t; t = t.parent)
				foreach (Component c in t.gameObject.components.ToArray()) found |= Host.Send(c, methodName, value);
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogWarning("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			foreach (GameObject go in Host.objects) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal virtual void Cloned() { }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessageUpwards(methodName, value, options); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal override void Cloned() { started = false; }

		public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Call { owner = this, method = methodName, due = Time.time + time }); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			Host.Step(co);
			Host.coroutines.Add(co);
			return co;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
	}

	public class Transform : Component
	{
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				if (parentT) parentT.children.Remove(this);
				parentT = value;
				if (value) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Both accessors scale by the parent's own localScale only, unlike Unity, which uses
			// the combined scale of every ancestor.
			get { return parentT ? parentT.position + parentT.rotation * Vector3.Scale(parentT.localScale, localPosition) : localPosition; }
			set { localPosition = parentT ? Vector3.Scale(Quaternion.Inverse(parentT.rotation) * (value - parentT.position), new Vector3(1 / parentT.localScale.x, 1 / parentT.localScale.y, 1 / parentT.localScale.z)) : value; }
		}

		public Quaternion rotation
		{
			get { return parentT ? parentT.rotation * localRotation : localRotation; }
			set { localRotation = parentT ? Quaternion.Inverse(parentT.rotation) * value : value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public Transform FindChild(string name)
		{
			foreach (Transform t in children) if (t.name == name) return t;
			return null;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
	}
}
