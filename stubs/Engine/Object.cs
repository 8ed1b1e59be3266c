// Stand-in for the engine's object model (UnityEngine 4.6 API): objects, game objects, components, behaviours and
// transforms, with the engine's rules that the game's scripts rely on. The messages themselves are sent by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		string _name;
		internal bool _destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		/// <summary>A destroyed object compares equal to null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a._destroyed;
			bool bNull = (object)b == null || b._destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && _destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { EngineStandIn.Host.Destroy(obj); }

		public static Object Instantiate(Object original) { return EngineStandIn.Host.Instantiate(original); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Instantiate(original);
			Transform t = clone is GameObject ? ((GameObject)clone).transform : ((Component)clone).transform;
			t.position = position;
			t.localRotation = rotation;
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> _components = new List<Component>();
		internal bool _activeSelf = true;
		internal bool _inScene;
		Transform _transform;

		/// <summary>
		/// This stub accepts any string, unlike Unity, where assigning a tag that is not defined in
		/// the project throws.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		/// <summary>A RectTransform among the types takes the place of the plain Transform.</summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			_transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			_transform._go = this;
			_components.Add(_transform);
			EngineStandIn.Host.Created(this);
			foreach (Type t in components)
				if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy { get { return _activeSelf && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		public Component GetComponent(Type type)
		{
			foreach (Component c in _components)
				if (!c._destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> list = new List<T>();
			foreach (Component c in _components)
				if (!c._destroyed && c is T) list.Add(c as T);
			return list.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c._go = this;
			_components.Add(c);
			EngineStandIn.Host.ComponentAdded(c);
			return c;
		}

		public void SetActive(bool value) { EngineStandIn.Host.SetActive(this, value); }

		public void SendMessage(string methodName, object value = null) { EngineStandIn.Host.SendMessage(this, methodName, value); }

		/// <summary>Active scene objects only; "A/B/C" is a path from a root, a plain name matches anywhere.</summary>
		public static GameObject Find(string name) { return EngineStandIn.Host.Find(name); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return EngineStandIn.Host.FindWithTag(tag); }
	}

	public class Component : Object
	{
		internal GameObject _go;

		public GameObject gameObject { get { return _go; } }
		public Transform transform { get { return _go.transform; } }
		public override string name { get { return _go.name; } set { _go.name = value; } }
		public string tag { get { return _go.tag; } }

		public Rigidbody rigidbody { get { return _go.rigidbody; } }
		public Camera camera { get { return _go.camera; } }
		public Renderer renderer { get { return _go.renderer; } }
		public Collider collider { get { return _go.collider; } }

		public T GetComponent<T>() where T : class { return _go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return _go.GetComponent(type); }
		public void SendMessage(string methodName, object value = null) { _go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool _awoken, _started, _onEnableCalled;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				EngineStandIn.Host.EnabledChanged(this);
			}
		}
	}

	public class Coroutine
	{
		internal IEnumerator _routine;
		internal MonoBehaviour _owner;
		internal int _startFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs to the first yield at once; `yield return null` waits a frame.</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			for (Type t = GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) return StartCoroutine((IEnumerator)m.Invoke(this, null));
			}
			throw new MissingMethodException(GetType().Name, methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineStandIn.Host.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines() { EngineStandIn.Host.StopCoroutines(this); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal List<Transform> _children = new List<Transform>();

		/// <summary>
		/// These are fields here, so one component can be set in place, as in
		/// transform.localPosition.x = 1; against Unity, where they are properties, that line does
		/// not compile.
		/// </summary>
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return _parent; } set { SetParent(value); } }
		public Transform root { get { return _parent == null ? this : _parent.root; } }

		/// <summary>The parent's position plus the local one (rotation and scale of parents are not applied).</summary>
		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Quaternion rotation { get { return _parent == null ? localRotation : _parent.rotation * localRotation; } }

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			if (_parent != null) _parent._children.Remove(this);
			_parent = p;
			if (p != null) p._children.Add(this);
			if (worldPositionStays) position = world;
		}

		/// <summary>A relative path of child names; inactive children are found too.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t._children)
					if (!c._destroyed && c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string path) { return Find(path); }

		public IEnumerator GetEnumerator() { return new List<Transform>(_children).GetEnumerator(); }

		/// <summary>The object's path from its root, as the stand-in's console shows it.</summary>
		public string path { get { return _parent == null ? name : _parent.path + "/" + name; } }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;

		/// <summary>
		/// The rect is always centred, as with Unity's default pivot of (0.5, 0.5), and its size is
		/// sizeDelta alone; in Unity the pivot moves the rect, and the size also depends on the
		/// anchors and the parent's size.
		/// </summary>
		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
	}
}
