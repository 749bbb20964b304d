// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform,
// with the life cycle that Unity gives scripts (driven by Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		public virtual string name { get { return _name; } set { _name = value; } }
		internal bool destroyed;

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return this == (o as Object); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// A Transform passed here is queued and later removed from its GameObject's components,
		/// while Unity refuses to destroy a Transform and logs an error.
		/// </summary>
		public static void Destroy(Object o) { if (!IsNull(o)) Engine.destroyQueue.Add(o); }

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
			if (!IsNull(go)) go.keep = true;
		}

		public static Object Instantiate(Object original) { return Engine.Clone(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Engine.Clone(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				Component c = go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return FindObjectOfType(typeof(T)) as T; }
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy) foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			return found.ToArray();
		}
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool _active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value == _active) return;
			bool was = activeInHierarchy;
			_active = value;
			if (!was && activeInHierarchy) Engine.Activate(this);
			else if (was && !activeInHierarchy) Engine.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (!Engine.building && c is MonoBehaviour) Engine.Enable((MonoBehaviour)c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}
		public T GetComponentInChildren<T>()
		{
			if (activeInHierarchy)
			{
				Component c = GetComponent(typeof(T));
				if (c != null) return (T)(object)c;
			}
			foreach (Transform child in transform)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			// Components of an inactive GameObject receive the message here too; Unity does not
			// send messages to inactive objects.
			foreach (Component c in components.ToArray())
				if (!c.destroyed && c is MonoBehaviour && Engine.Call(c, methodName, value)) received = true;
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// Only an exact match of the whole name is found; Unity's GameObject.Find also accepts
			// a slash-separated path through the hierarchy.
			foreach (GameObject go in Engine.objects) if (go.activeInHierarchy && go.name == name) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			// A tag that no active object carries gives null here, defined or not, unlike Unity,
			// which throws for a tag that is not defined.
			foreach (GameObject go in Engine.objects) if (go.activeInHierarchy && go.tag == tag) return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class Component : Object
	{
		internal GameObject _gameObject;
		public GameObject gameObject { get { return _gameObject; } internal set { _gameObject = value; } }
		public Transform transform { get { return _gameObject.transform; } }
		public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }
		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }
		public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }
		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return _gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() { return _gameObject.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName) { _gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { _gameObject.SendMessage(methodName, value); }
		public AudioSource audio { get { return _gameObject.audio; } }
		public Animation animation { get { return _gameObject.animation; } }
		public Renderer renderer { get { return _gameObject.renderer; } }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool awoken, started;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (value == _enabled) return;
				_enabled = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.routines.Add(new Engine.Routine(this, methodName, time, -1)); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.routines.Add(new Engine.Routine(this, methodName, time, repeatRate)); }
		public void CancelInvoke(string methodName) { Engine.routines.RemoveAll(r => r.owner == (object)this && r.method == methodName && r.routine == null); }
		public void CancelInvoke() { Engine.routines.RemoveAll(r => r.owner == (object)this && r.routine == null); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, routine); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object routine;
			Engine.Call(this, methodName, value, out routine);
			return Engine.Start(this, (IEnumerator)routine);
		}
	}

	public sealed class Coroutine { }
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public enum Space { World, Self }

	public sealed class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }

		Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition); }
			set
			{
				if (_parent == null) { localPosition = value; return; }
				Vector3 p = Quaternion.Inverse(_parent.rotation) * (value - _parent.position), s = _parent.lossyScale;
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		// Setting the parent keeps the world pose.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				bool was = gameObject.activeInHierarchy;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
				Vector3 ps = _parent == null ? Vector3.one : _parent.lossyScale;
				localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
				if (!was && gameObject.activeInHierarchy) Engine.Activate(gameObject);
				else if (was && !gameObject.activeInHierarchy) Engine.Deactivate(gameObject);
			}
		}

		public Transform Find(string name)
		{
			// Only direct children are matched by name; Unity's Transform.Find also follows a
			// slash-separated path down the hierarchy.
			foreach (Transform t in children) if (t.name == name) return t;
			return null;
		}

		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			if (relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}

		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
