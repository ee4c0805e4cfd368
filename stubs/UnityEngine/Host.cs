// Stand-in for the Unity player: the scenes in build order, the frame loop, messages, coroutines,
// Instantiate and Destroy. Host is not Unity API: the example and the tests drive the game with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static List<Coroutine> endOfFrame = new List<Coroutine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static int pendingLoad = -1;
		internal static AsyncOperation loadOperation;
		static bool building;
		static double fixedTime;

		/// <summary>Exceptions thrown by behaviours; the player logs them and goes on, as Unity does.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		/// <summary>Set by Application.Quit: Run stops.</summary>
		public static bool quit;
		/// <summary>Called with each scene's name as it loads.</summary>
		public static event Action<string> SceneLoaded;

		public static void AddScene (string name, Action build) { scenes.Add((name, build)); }

		public static void LoadScene (string name) { LoadScene(scenes.FindIndex(s => s.name == name)); }
		public static void LoadScene (int index)
		{
			pendingLoad = index;
			Load();
		}

		/// <summary>One frame of 1/60 s: input edges, Start, fixed steps with physics, Update,
		/// coroutines, end of frame (destroys and scene loads).</summary>
		public static void Frame ()
		{
			Time.frameCount++;
			// Each frame moves time on by exactly 1/60 s times timeScale, however long it really
			// took, unlike Unity, where a frame's deltaTime is the time measured since the
			// previous frame.
			Time.now += Time.timeScale / 60.0;
			Input.BeginFrame();
			foreach (MonoBehaviour b in Live())
			{
				if (b.started || !b.awoken || !Runs(b)) continue;
				b.started = true;
				if (Call(b, "Start", new object[0]) is IEnumerator routine) StartCoroutine(b, routine);
			}
			// Runs as many fixed steps as the frame's time covers, with no upper bound, unlike
			// Unity, which caps the catch-up at Time.maximumDeltaTime.
			while (fixedTime + Time.fixedDeltaTime <= Time.now + 1e-9)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.inFixedStep = true;
				foreach (MonoBehaviour b in Live()) if (b.started && Runs(b)) Call(b, "FixedUpdate", new object[0]);
				Physics.Step(Time.fixedDeltaTime);
				Time.inFixedStep = false;
			}
			foreach (MonoBehaviour b in Live()) if (b.started && Runs(b)) Call(b, "Update", new object[0]);
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!Alive(c)) coroutines.Remove(c);
				else if (Ready(c))
				{
					coroutines.Remove(c);
					Step(c);
				}
			}
			List<Coroutine> ending = endOfFrame;
			endOfFrame = new List<Coroutine>();
			foreach (Coroutine c in ending) if (Alive(c)) Step(c);
			foreach (Object o in toDestroy.ToList()) DestroyNow(o);
			toDestroy.Clear();
			if (pendingLoad >= 0) Load();
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Mathf.RoundToInt(seconds * 60f) && !quit; i++) Frame();
		}

		/// <summary>Forgets every object, scene, coroutine, preference and input so that one test
		/// does not leak into the next.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in objects) Forget(go);
			objects.Clear();
			toDestroy.Clear();
			scenes.Clear();
			coroutines.Clear();
			endOfFrame.Clear();
			errors.Clear();
			SceneLoaded = null;
			pendingLoad = -1;
			quit = false;
			fixedTime = 0;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.DeleteAll();
			Physics.Reset();
			Random.rng = new System.Random(0);
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Application.systemLanguage = SystemLanguage.English;
		}

		static void Load ()
		{
			int index = pendingLoad;
			pendingLoad = -1;
			if (index < 0 || index >= scenes.Count)
			{
				// An index outside the build is only added to errors, with nothing written to the
				// console, unlike Unity, which logs an error for a scene not in the build.
				errors.Add(new ArgumentException("scene " + index + " is not in the build"));
				return;
			}
			foreach (GameObject go in objects.ToList()) if (go.transform.parent == null && !go.keep) DestroyNow(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			building = true;
			try { scenes[index].build(); }
			finally { building = false; }
			foreach (GameObject go in objects.ToList()) if (go.transform.parent == null) Awaken(go);
			if (loadOperation != null) loadOperation.isDone = true;
			loadOperation = null;
			SceneLoaded?.Invoke(scenes[index].name);
		}

		static List<MonoBehaviour> Live ()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}
		static bool Runs (Behaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

		// Awake runs once, the first time the object is active; OnEnable follows for enabled behaviours.
		internal static void Awaken (GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (Behaviour b in go.components.OfType<Behaviour>().ToList()) Awaken(b);
			foreach (Transform child in go.transform.children.ToList()) Awaken(child.gameObject);
		}
		internal static void Awaken (Behaviour b)
		{
			if (building || b.awoken || !b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Call(b, "Awake", new object[0]);
			if (b.enabled) Call(b, "OnEnable", new object[0]);
		}

		internal static MethodInfo Method (Type type, string name, int argc)
		{
			if (methods.TryGetValue((type, name, argc), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc);
			return methods[(type, name, argc)] = found;
		}

		// Sends a message; false when the behaviour has no such method.
		internal static bool Send (Behaviour b, string name, object[] args)
		{
			if (Method(b.GetType(), name, args.Length) == null) return false;
			Call(b, name, args);
			return true;
		}

		static object Call (Behaviour b, string name, object[] args)
		{
			MethodInfo m = Method(b.GetType(), name, args.Length);
			if (m == null) return null;
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e) { Log(e.InnerException); return null; }
		}

		static void Log (Exception e)
		{
			errors.Add(e);
			Console.Error.WriteLine(e);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Step(c);
			return c;
		}

		internal static void StopCoroutines (MonoBehaviour owner)
		{
			coroutines.RemoveAll(c => c.owner == owner);
			endOfFrame.RemoveAll(c => c.owner == owner);
		}

		// Runs the coroutine to its next yield and files it under what it waits for.
		static void Step (Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Log(e); more = false; }
			if (!more)
			{
				c.done = true;
				return;
			}
			c.wait = c.routine.Current;
			c.frame = Time.frameCount;
			if (c.wait is WaitForSeconds w) c.until = Time.now + w.seconds;
			if (c.wait is IEnumerator inner) c.wait = StartCoroutine(c.owner, inner);
			if (c.wait is WaitForEndOfFrame) endOfFrame.Add(c);
			else coroutines.Add(c);
		}

		static bool Alive (Coroutine c) { return c.owner && c.owner.gameObject.activeInHierarchy; }

		static bool Ready (Coroutine c)
		{
			switch (c.wait)
			{
				case WaitForSeconds _: return Time.frameCount > c.frame && Time.now >= c.until - 1e-9;
				case AsyncOperation a: return a.isDone;
				case WWW w: return w.isDone;
				case Coroutine other: return other.done;
				default: return Time.frameCount > c.frame;
			}
		}

		internal static void DestroyNow (Object o)
		{
			if (!o) return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
				objects.Remove(go);
				Forget(go);
			}
			else if (o is Component c && !(c is Transform))
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		static void Forget (GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
		}

		// A deep copy of the hierarchy; references into it point at the copies.
		internal static GameObject Instantiate (GameObject original, Vector3? position, Quaternion? rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = Copy(original, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			clone.name = original.name + "(Clone)";
			clone.transform.localPosition = position ?? original.transform.position;
			clone.transform.localRotation = rotation ?? original.transform.rotation;
			Awaken(clone);
			return clone;
		}

		static GameObject Copy (GameObject original, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(original.name) { tag = original.tag, activeSelfValue = original.activeSelfValue };
			map[original] = go;
			map[original.transform] = go.transform;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			go.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Skip(1)) map[c] = go.Attach(c.GetType());
			foreach (Transform child in original.transform.children)
			{
				Transform copy = Copy(child.gameObject, map).transform;
				copy.parentValue = go.transform;
				go.transform.children.Add(copy);
			}
			return go;
		}

		// Fields as Unity serializes them: the public ones and [SerializeField] (all of the engine's own).
		static IEnumerable<FieldInfo> Serialized (Type type)
		{
			for (Type t = type; t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType)
						&& (f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Host).Assembly))
						yield return f;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Serialized(from.GetType())) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		// A script added to an object gets what Unity's serializer gives it: empty strings, lists and arrays.
		internal static void Serialize (Component c)
		{
			if (c.GetType().Assembly == typeof(Host).Assembly) return;
			foreach (FieldInfo f in Serialized(c.GetType()))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
		}
	}

	/// <summary>
	/// Holds only isDone, which Load sets once the scene has opened; Unity's AsyncOperation also
	/// has progress, priority and allowSceneActivation.
	/// </summary>
	public sealed class AsyncOperation
	{
		public bool isDone;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame {}
}
