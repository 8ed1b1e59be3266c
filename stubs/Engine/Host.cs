// Stand-in for the engine's player loop: scene load and wake order, the frame (Start, FixedUpdate, Update,
// coroutines, LateUpdate, Destroy), messages found by name, activation rules, Find, Instantiate and prefabs.
// The example's Scene and the tests drive the game through it as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;

namespace EngineStandIn
{
	public static class Host
	{
		static readonly List<GameObject> _objects = new List<GameObject>();
		static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> _coroutines = new List<Coroutine>();
		static readonly List<Object> _toDestroy = new List<Object>();
		static readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();
		static readonly Stopwatch _clock = Stopwatch.StartNew();
		static double _lastFrame;
		static bool _loading, _buildingPrefab;

		/// <summary>Exceptions thrown by the scripts' messages: logged and kept, and the frame goes on, as in the engine.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		public static bool quitRequested;
		public static bool echo = true;

		/// <summary>Builds the whole hierarchy, then wakes it: Awake and OnEnable per component, in the order added.</summary>
		public static void LoadScene(Action build)
		{
			_loading = true;
			try { build(); }
			finally { _loading = false; }
			foreach (MonoBehaviour b in new List<MonoBehaviour>(_behaviours))
				if (b.gameObject.activeInHierarchy) _wake(b);
			_lastFrame = _clock.Elapsed.TotalSeconds;
		}

		/// <summary>Objects built here stay out of the scene; Resources.Load finds the root under its path.</summary>
		public static GameObject Prefab(string path, Func<GameObject> build)
		{
			_buildingPrefab = true;
			try { return _prefabs[path] = build(); }
			finally { _buildingPrefab = false; }
		}

		internal static GameObject LoadPrefab(string path)
		{
			GameObject go;
			return _prefabs.TryGetValue(path, out go) ? go : null;
		}

		public static void Frame()
		{
			double now = _clock.Elapsed.TotalSeconds;
			Time._Advance((float)Math.Min(now - _lastFrame, 1.0 / 3.0));
			_lastFrame = now;

			foreach (MonoBehaviour b in _live())
				if (!b._started && b.enabled)
				{
					b._started = true;
					_call(b, "Start");
				}
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				Time._FixedStep();
				_message("FixedUpdate");
			}
			_message("Update");
			foreach (Coroutine c in new List<Coroutine>(_coroutines))
			{
				if (c._startFrame == Time.frameCount) continue;
				if (c._owner == null || !c._owner.gameObject.activeInHierarchy) _coroutines.Remove(c);
				else _step(c);
			}
			_message("LateUpdate");
			_flushDestroyed();
		}

		static void _message(string name)
		{
			foreach (MonoBehaviour b in _live())
				if (b._started && b.enabled && b.gameObject.activeInHierarchy && !b._destroyed) _call(b, name);
		}

		static List<MonoBehaviour> _live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (MonoBehaviour b in _behaviours)
				if (b._awoken && !b._destroyed && b.gameObject.activeInHierarchy) list.Add(b);
			return list;
		}

		/// <summary>The message of that name on the most derived type that declares one, whatever its access.</summary>
		static MethodInfo _find(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo m;
			if (_methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == args) { m = mi; break; }
			return _methods[key] = m;
		}

		static bool _call(MonoBehaviour b, string name, object arg = null, bool withArg = false)
		{
			MethodInfo m = _find(b.GetType(), name, withArg ? 1 : 0);
			if (m == null && withArg) m = _find(b.GetType(), name, 0);
			if (m == null) return false;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 1 ? new object[] { arg } : null);
			}
			catch (TargetInvocationException e)
			{
				_report(e.InnerException);
			}
			return true;
		}

		static void _report(Exception e)
		{
			errors.Add(e);
			Console.Error.WriteLine(e);
		}

		static void _wake(MonoBehaviour b)
		{
			if (b._awoken || b._destroyed) return;
			b._awoken = true;
			_call(b, "Awake");
			if (b.enabled && !b._destroyed) _enable(b);
		}

		static void _enable(MonoBehaviour b)
		{
			b._onEnableCalled = true;
			_call(b, "OnEnable");
		}

		static void _disable(MonoBehaviour b)
		{
			if (!b._onEnableCalled) return;
			b._onEnableCalled = false;
			_call(b, "OnDisable");
		}

		internal static void Created(GameObject go)
		{
			go._inScene = !_buildingPrefab;
			if (go._inScene) _objects.Add(go);
		}

		/// <summary>While the scene loads, components wait for the wake; created at run time, they wake at once.</summary>
		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || !c.gameObject._inScene) return;
			_behaviours.Add(b);
			if (!_loading && c.gameObject.activeInHierarchy) _wake(b);
		}

		internal static void EnabledChanged(Behaviour c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || !b._awoken || !b.gameObject.activeInHierarchy) return;
			if (b.enabled) _enable(b);
			else _disable(b);
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go._activeSelf == value) return;
			List<GameObject> tree = new List<GameObject>();
			_collect(go, tree);
			List<bool> before = tree.ConvertAll(o => o.activeInHierarchy);
			go._activeSelf = value;
			if (!go._inScene || _loading) return;
			for (int i = 0; i < tree.Count; i++)
			{
				if (tree[i].activeInHierarchy == before[i]) continue;
				foreach (Component c in new List<Component>(tree[i]._components))
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b._destroyed) continue;
					if (!before[i])
					{
						if (!b._awoken) _wake(b);
						else if (b.enabled) _enable(b);
					}
					else _disable(b);
				}
			}
		}

		static void _collect(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform c in go.transform._children) _collect(c.gameObject, list);
		}

		internal static void SendMessage(GameObject go, string name, object arg)
		{
			if (!go.activeInHierarchy) return;
			bool found = false;
			foreach (Component c in new List<Component>(go._components))
				if (c is MonoBehaviour && !c._destroyed) found |= _call((MonoBehaviour)c, name, arg, arg != null);
			if (!found) Debug.Log("SendMessage " + name + " has no receiver on " + go.transform.path);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { _routine = routine, _owner = owner, _startFrame = Time.frameCount };
			_coroutines.Add(c);
			_step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			_coroutines.RemoveAll(r => r._owner == owner);
		}

		static void _step(Coroutine c)
		{
			bool more = false;
			try { more = c._routine.MoveNext(); }
			catch (Exception e) { _report(e); }
			if (!more) _coroutines.Remove(c);
		}

		internal static GameObject Find(string name)
		{
			bool path = name.Contains("/");
			foreach (GameObject go in _objects)
			{
				if (go._destroyed || !go.activeInHierarchy) continue;
				if (!path && go.name == name) return go;
				if (path && go.transform.parent == null)
				{
					string first = name.Substring(0, name.IndexOf('/'));
					if (go.name != first) continue;
					Transform t = go.transform.Find(name.Substring(first.Length + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
			}
			return null;
		}

		internal static List<GameObject> FindAll()
		{
			return _objects.FindAll(go => !go._destroyed && go.activeInHierarchy);
		}

		internal static GameObject[] FindWithTag(string tag)
		{
			return _objects.FindAll(go => !go._destroyed && go.activeInHierarchy && go.tag == tag).ToArray();
		}

		internal static void Destroy(Object obj)
		{
			if ((object)obj != null && !_toDestroy.Contains(obj)) _toDestroy.Add(obj);
		}

		static void _flushDestroyed()
		{
			List<Object> list = new List<Object>(_toDestroy);
			_toDestroy.Clear();
			foreach (Object obj in list)
			{
				if (obj._destroyed) continue;
				GameObject go = obj as GameObject;
				if (go == null)
				{
					_destroyComponent((Component)obj);
					continue;
				}
				List<GameObject> tree = new List<GameObject>();
				_collect(go, tree);
				foreach (GameObject o in tree)
					foreach (Component c in new List<Component>(o._components)) _destroyComponent(c);
				foreach (GameObject o in tree)
				{
					o._destroyed = true;
					_objects.Remove(o);
				}
				go.transform.SetParent(null, false);
			}
		}

		static void _destroyComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && b._awoken && b.gameObject.activeInHierarchy)
			{
				_disable(b);
				_call(b, "OnDestroy");
			}
			c._destroyed = true;
			if (b != null) _behaviours.Remove(b);
			if (b != null) StopCoroutines(b);
		}

		/// <summary>Clones the hierarchy with its components and their serialized fields; references inside it point to the clones.</summary>
		internal static Object Instantiate(Object original)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = _cloneTree(source, null, map);
			clone.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component) _copyFields((Component)pair.Key, (Component)pair.Value, map);
			List<GameObject> tree = new List<GameObject>();
			_collect(clone, tree);
			foreach (GameObject o in tree)
				foreach (Component c in new List<Component>(o._components))
					if (c is MonoBehaviour && o.activeInHierarchy) _wake((MonoBehaviour)c);
			return original is GameObject ? clone : map[original];
		}

		static GameObject _cloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			bool wasLoading = _loading;
			_loading = true;
			GameObject go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			go.tag = source.tag;
			go.layer = source.layer;
			go._activeSelf = source._activeSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source._components)
				if (!(c is Transform)) map[c] = go.AddComponent(c.GetType());
			_loading = wasLoading;
			go.transform.SetParent(parent, false);
			foreach (Transform child in source.transform._children) _cloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void _copyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool engineType = from.GetType().Assembly == typeof(Host).Assembly;
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool serialized = (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false)) || f.IsDefined(typeof(SerializeField), false);
					if (!serialized && !engineType) continue;
					if (f.Name == "_parent" || f.Name == "_children") continue;
					object v = f.GetValue(from);
					Object o = v as Object;
					if ((object)o != null && map.ContainsKey(o)) v = map[o];
					f.SetValue(to, v);
				}
			Behaviour fb = from as Behaviour;
			if (fb != null) ((Behaviour)to).enabled = fb.enabled;
		}
	}
}
