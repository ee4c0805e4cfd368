// Stand-in for the Unity engine (UnityEngine.dll): objects, components, behaviours and the
// transform hierarchy. Only what the game's scripts call, plus what the host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string nameValue = "";

		public virtual string name { get { return nameValue; } set { nameValue = value; } }

		// A destroyed object compares equal to null and is false, as in Unity.
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return other is Object o ? this == o : other == null && !this; }
		public override int GetHashCode () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString () { return name; }

		public static void Destroy (Object obj) { Host.toDestroy.Add(obj); }
		/// <summary>
		/// Casts the original to GameObject, so passing a Component throws InvalidCastException
		/// here, while Unity clones the component's object and returns the copied component.
		/// </summary>
		public static Object Instantiate (Object original) { return Host.Instantiate((GameObject)original, null, null); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Host.Instantiate((GameObject)original, position, rotation); }
		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keep = true;
		}
		/// <summary>
		/// Only components are searched, so asking for GameObject gives an empty array here, unlike
		/// Unity, which returns the active GameObjects.
		/// </summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			List<Component> found = Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToList();
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result[i] = found[i];
			return result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true, keep;
		/// <summary>
		/// Any string is accepted, unlike Unity, whose tag setter throws for a tag that is not
		/// defined.
		/// </summary>
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			Attach(typeof(Transform));
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && (transform.parentValue == null || transform.parentValue.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive (bool value)
		{
			// Setting false sends no OnDisable, unlike Unity, which calls it on the object's
			// behaviours when it is deactivated.
			activeSelfValue = value;
			if (value) Host.Awaken(this);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent (Type type)
		{
			Component c = Attach(type);
			Host.Serialize(c);
			if (c is Behaviour b) Host.Awaken(b);
			return c;
		}
		internal Component Attach (Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectValue = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () { return GetComponents<T>().FirstOrDefault(); }
		public T[] GetComponents<T> () { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T> () { return GetComponentsInChildren<T>().FirstOrDefault(); }
		// Self first, then the children, active objects only.
		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}
		static void Collect<T> (Transform t, List<T> found)
		{
			if (!t.gameObject.activeInHierarchy) return;
			found.AddRange(t.gameObject.GetComponents<T>());
			foreach (Transform child in t.children) Collect(child, found);
		}

		/// <summary>
		/// Compares whole names, so a name with '/' is not read as a path, unlike Unity, which
		/// walks the hierarchy along it.
		/// </summary>
		public static GameObject Find (string name) { return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		public void SendMessage (string methodName) { SendMessage(methodName, null); }
		// Calls the method, public or not, on every MonoBehaviour of this object.
		public void SendMessage (string methodName, object value)
		{
			object[] args = value == null ? new object[0] : new[] { value };
			int received = 0;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				if (Host.Send(b, methodName, args)) received++;
			// With no receiver this throws MissingMethodException, unlike Unity, whose default
			// RequireReceiver option logs an error and goes on.
			if (received == 0) throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject gameObjectValue;
		public GameObject gameObject { get { return gameObjectValue; } }
		public Transform transform { get { return gameObjectValue.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		[NonSerialized] internal bool awoken, started;
		bool enabledValue = true;
		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				bool was = enabledValue;
				enabledValue = value;
				// Only enabling sends a message; setting false sends no OnDisable, unlike Unity.
				if (value && !was && awoken && gameObject.activeInHierarchy) Host.Send(this, "OnEnable", new object[0]);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine (string methodName)
		{
			return StartCoroutine((IEnumerator)Host.Method(GetType(), methodName, 0).Invoke(this, null));
		}
		public void StopAllCoroutines () { Host.StopCoroutines(this); }
		public static void print (object message) { Debug.Log(message); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal int frame;
		internal double until;
		internal bool done;
	}

	public class Transform : Component
	{
		Vector3 localPositionValue;
		Quaternion localRotationValue = Quaternion.identity;
		Vector3 localScaleValue = Vector3.one;
		[NonSerialized] internal Transform parentValue;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
		public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value; } }
		public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }
		public Vector3 localEulerAngles { get { return localRotationValue.eulerAngles; } set { localRotationValue = Quaternion.Euler(value); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get { return parentValue; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
				localScale = value == null ? s : Divide(s, value.lossyScale);
			}
		}

		public Vector3 position
		{
			get { return parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
			set { localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
			set { localRotationValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}
		public Vector3 lossyScale { get { return parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public Transform FindChild (string name) { return children.FirstOrDefault(c => c.name == name); }

		public Vector3 TransformPoint (Vector3 point)
		{
			Vector3 p = localPositionValue + localRotationValue * Vector3.Scale(localScaleValue, point);
			return parentValue == null ? p : parentValue.TransformPoint(p);
		}
		public Vector3 InverseTransformPoint (Vector3 point)
		{
			if (parentValue != null) point = parentValue.InverseTransformPoint(point);
			return Divide(Quaternion.Inverse(localRotationValue) * (point - localPositionValue), localScaleValue);
		}

		public void LookAt (Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt (Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
		public void LookAt (Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt (Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 direction = worldPosition - position;
			if (direction.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(direction, worldUp);
		}
		public void Rotate (float xAngle, float yAngle, float zAngle) { localRotationValue = localRotationValue * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void Translate (float x, float y, float z) { position += rotation * new Vector3(x, y, z); }

		static Vector3 Divide (Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
		}
	}

	/// <summary>
	/// The type argument is dropped, so AddComponent adds no required component, unlike Unity,
	/// which adds it automatically.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent (Type type) {} }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {}
}
