// Stand-in for the Unity engine (UnityEngine): objects, components, transforms.
// A plain replacement written for this project's scripts; it keeps Unity's rules that the scripts
// rely on (the null rule of destroyed objects, Awake/OnEnable/Start/Update, Find, Instantiate, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;
		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !(o == null); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && this == null; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Cloner.Clone(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Cloner.Clone(original);
			Transform t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return copy;
		}
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj) PlayerLoop.QueueDestroy(obj, t); }
		/// <summary>
		/// An empty body in this stub, so nothing is kept across a load; Unity keeps the marked
		/// object alive when a new scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { }

		internal virtual void DestroyNow() { destroyed = true; }
	}

	/// <summary>The Unity rule for copies: an object, its children and its components' field values, named "(Clone)".</summary>
	static class Cloner
	{
		public static Object Clone(Object original)
		{
			if (original is GameObject go) return CloneTree(go);
			if (original is Component c)
			{
				GameObject copy = CloneTree(c.gameObject);
				return copy.GetComponent(c.GetType());
			}
			Object o = (Object)original.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
			o.name = original.name + "(Clone)";
			return o;
		}

		static GameObject CloneTree(GameObject source)
		{
			var map = new Dictionary<object, object>();
			GameObject root = Copy(source, null, map);
			root.name = source.name + "(Clone)";
			foreach (var pair in map)
			{
				if (!(pair.Key is Component from) || from is Transform) continue;
				foreach (FieldInfo f in Serializer.Fields(from.GetType()))
				{
					object v = f.GetValue(from);
					if (v is Object && map.TryGetValue(v, out object mapped)) v = mapped;
					// A field value that is not a remapped Object goes to the copy as the same
					// reference, so a copy and its source share one array or list, unlike Unity,
					// where Instantiate gives the copy its own copy of serialized arrays and
					// lists.
					f.SetValue(pair.Value, v);
				}
			}
			root.transform.parent = null;
			root.transform.localPosition = source.transform.position;
			PlayerLoop.Add(root);
			root.Activate(true);
			return root;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(source.name, false);
			g.tag = source.tag;
			g.blank = source.blank;
			g.self = source.activeSelf;
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			if (parent != null) g.transform.SetParentRaw(parent);
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				if (c is Behaviour b) ((Behaviour)n).enabledRaw = b.enabled;
				g.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children.ToList())
				Copy(child.gameObject, g.transform, map);
			return g;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, inScene, blank;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] types) : this(name, true)
		{
			foreach (Type t in types) AddComponent(t);
		}
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			if (inScene) PlayerLoop.Add(this);
		}

		/// <summary>A blank placeholder for scene or prefab content that is not written: it answers for any child or component.</summary>
		public static GameObject Blank(string name, bool inScene = true)
		{
			var g = new GameObject(name, inScene);
			g.blank = true;
			return g;
		}

		/// <summary>A blank prefab (an asset, not in the scene) with the engine components prefabs carry.</summary>
		public static GameObject BlankPrefab(string name)
		{
			GameObject g = Blank(name, false);
			g.AddComponent<Animation>(); g.AddComponent<AudioSource>(); g.AddComponent<Collider>(); g.AddComponent<Rigidbody>();
			return g;
		}

		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool isBlank { get { return blank; } }

		public void SetActive(bool value)
		{
			if (self == value) return;
			var before = Hierarchy().Where(g => g.activeInHierarchy).ToList();
			self = value;
			if (!inScene || PlayerLoop.Loading) return;
			if (value) Activate(false);
			else foreach (GameObject g in before) g.Deactivated();
		}

		internal IEnumerable<GameObject> Hierarchy()
		{
			yield return this;
			foreach (Transform c in transform.children.ToList())
				foreach (GameObject g in c.gameObject.Hierarchy()) yield return g;
		}

		internal void Activate(bool all)
		{
			if (!inScene || PlayerLoop.Loading) return;
			foreach (GameObject g in Hierarchy().ToList())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
					b.Woken();
			}
		}

		void Deactivated()
		{
			foreach (Behaviour b in components.OfType<Behaviour>().ToList())
				b.Slept();
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			c.name = name;
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponents(r.type).Length == 0) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			Serializer.Fill(c);
			Attach(c);
			if (inScene && activeInHierarchy && !PlayerLoop.Loading && c is Behaviour b) b.Woken();
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			Type t = PlayerLoop.FindType(className);
			return t == null ? null : AddComponent(t);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			// On a blank object, a missing concrete component is added and returned in this stub,
			// unlike Unity, where GetComponent never adds one and gives null.
			if (blank && !type.IsAbstract && typeof(Component).IsAssignableFrom(type)) return AddComponent(type);
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			Type t = PlayerLoop.FindType(type);
			return t == null ? null : GetComponent(t);
		}
		public Component[] GetComponents(Type type)
		{
			return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
		}
		public Component GetComponentInChildren(Type type)
		{
			foreach (GameObject g in Hierarchy())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components)
					if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			}
			return blank ? GetComponent(type) : null;
		}
		public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public bool CompareTag(string t) { return tag == t; }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		/// <summary>Unity 3's call: sets this object and all its children.</summary>
		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject g in Hierarchy().Reverse().ToList()) g.SetActive(state);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				if (b.destroyed) continue;
				received |= b.Call(methodName, value, true);
			}
			// A blank object stays silent when no script takes the message; Unity logs an error
			// for any object under RequireReceiver.
			if (!received && options == SendMessageOptions.RequireReceiver && !blank)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject g in PlayerLoop.Objects)
			{
				if (g.name != path[0] || !g.activeInHierarchy) continue;
				if (path.Length == 1) return g;
				if (g.transform.parent != null && name[0] == '/') continue;
				Transform t = g.transform.Find(string.Join("/", path.Skip(1)));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return PlayerLoop.Objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			bool wasActive = activeInHierarchy;
			foreach (Transform c in transform.children.ToList()) c.gameObject.DestroyNow();
			if (wasActive) Deactivated();
			foreach (Component c in components.ToList()) c.DestroyNow();
			transform.SetParentRaw(null);
			destroyed = true;
			PlayerLoop.Remove(this);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject != null ? gameObject.name : base.name; } set { if (gameObject != null) gameObject.name = value; else base.name = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents(typeof(T)).Cast<T>().ToArray(); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
		public bool CompareTag(string t) { return gameObject.tag == t; }

		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			if (this is Behaviour b && gameObject.activeInHierarchy) b.Slept();
			// OnDestroy runs here whether or not the script was ever woken; Unity calls it only on
			// objects that were once active.
			if (this is MonoBehaviour m) { m.Call("OnDestroy", null, false); PlayerLoop.StopCoroutines(m); }
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledRaw = true, awoken, onEnabled;
		public bool enabled
		{
			get { return enabledRaw; }
			set
			{
				if (enabledRaw == value) return;
				enabledRaw = value;
				if (gameObject == null || !gameObject.inScene || !gameObject.activeInHierarchy || PlayerLoop.Loading) return;
				if (value) Woken(); else Slept();
			}
		}
		public bool isActiveAndEnabled { get { return enabledRaw && gameObject.activeInHierarchy; } }

		internal virtual void Woken()
		{
			if (!awoken) { awoken = true; OnWake(); }
			if (enabledRaw && !onEnabled && !destroyed) { onEnabled = true; OnEnabled(); }
		}
		internal virtual void Slept()
		{
			if (onEnabled) { onEnabled = false; OnDisabled(); }
		}
		internal virtual void OnWake() { }
		internal virtual void OnEnabled() { }
		internal virtual void OnDisabled() { }
	}

	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 world = position;
				SetParentRaw(value);
				position = world;
			}
		}
		internal void SetParentRaw(Transform value)
		{
			if (_parent != null) _parent.children.Remove(this);
			_parent = value;
			if (value != null) value.children.Add(this);
		}
		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public Vector3 position
		{
			// The parent's offset is simply added, so a parent's rotation and scale never move a
			// child in this stub; Unity's position applies the parent's full transform.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }

		public void Rotate(Vector3 euler) { localRotation = localRotation * Quaternion.Euler(euler); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
		/// <summary>
		/// The step is added to localPosition as given, unlike Unity's Translate, which by default
		/// moves along the object's own rotated axes.
		/// </summary>
		public void Translate(Vector3 d) { localPosition = localPosition + d; }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = t.children.FirstOrDefault(c => c.gameObject.name == part && !c.destroyed);
				// Under a blank parent, a missing child is made on the spot and returned, unlike
				// Unity's Transform.Find, which gives null.
				if (next == null && t.gameObject.blank)
				{
					GameObject g = GameObject.Blank(part, t.gameObject.inScene);
					g.transform.SetParentRaw(t);
					next = g.transform;
				}
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}
}
