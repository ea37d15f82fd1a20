// Stand-in for the Unity engine (namespace UnityEngine). Unity is the host that loads these scripts
// and is not rebuilt: this keeps the scene graph, the components and the MonoBehaviour life cycle
// (Start, Update, OnDestroy, Invoke timers, SendMessage) and draws nothing. Loop.Frame is the
// stand-in's own call that runs one frame; only the host (example/) and the tests call it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>A destroyed object reads as false and compares equal to null, as in Unity.</summary>
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Takes effect at once, with OnDestroy called on the spot, where Unity waits until the end
		/// of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!obj)
				return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					Destroy(child.gameObject);
				foreach (Component c in go.components.ToArray())
					Destroy(c);
				go.transform.parent = null;
				go.destroyed = true;
				Loop.objects.Remove(go);
				return;
			}
			Component component = (Component)obj;
			component.gameObject.components.Remove(component);
			component.destroyed = true;
			if (component is MonoBehaviour behaviour)
			{
				Loop.behaviours.Remove(behaviour);
				behaviour.Call("OnDestroy");
			}
		}

		/// <summary>Copies a GameObject with a new instance of each of its components and children.</summary>
		public static Object Instantiate(Object original)
		{
			// The copy's components have default field values and a fresh transform, whereas
			// Unity's Instantiate copies the original's field values and position.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			foreach (Component c in source.components)
				if (!(c is Transform))
					copy.AddComponent(c.GetType());
			foreach (Transform child in source.transform.children)
				((GameObject)Instantiate(child.gameObject)).transform.parent = copy.transform;
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			return copy;
		}

		/// <summary>
		/// Inactive objects are included, unlike Unity's FindObjectsOfType, which returns only
		/// active ones.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Loop.objects.SelectMany(o => o.components.Cast<Object>().Prepend(o)).OfType<T>().ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;
		public int layer;
		public readonly Transform transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			Loop.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		/// <summary>
		/// Only sets the flag: no OnEnable or OnDisable runs, as it would in Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Unity calls Awake and OnEnable on a component added to an active object; this stub never
		/// calls either.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour)
				Loop.behaviours.Add((MonoBehaviour)c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Inactive children are included, which Unity's default leaves out.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>Calls the named method on every MonoBehaviour of this object, as NGUI does for clicks and drags.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// Unlike Unity, inactive objects still get the message, and a method that no component
			// has is silently skipped rather than reported as an error.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				if (b)
					b.Call(methodName, value);
		}

		/// <summary>Finds an object by its names from the root, separated by '/'.</summary>
		public static GameObject Find(string path)
		{
			// Inactive objects are found too, where Unity's GameObject.Find returns only active
			// ones.
			string[] names = path.Trim('/').Split('/');
			foreach (GameObject root in Loop.objects.Where(o => o.transform.parent == null && o.name == names[0]))
			{
				Transform t = root.transform.Find(string.Join("/", names.Skip(1)));
				if (t != null)
					return t.gameObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			// Only relinks the hierarchy and keeps localPosition, where Unity's parent setter
			// keeps the world position instead.
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string n in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
			{
				t = t.children.FirstOrDefault(c => c.name == n);
				if (t == null)
					return null;
			}
			return t;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		private sealed class Timer
		{
			public string method;
			public float due;
			public float repeat;
		}

		private readonly List<Timer> timers = new List<Timer>();
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			timers.Add(new Timer { method = methodName, due = Loop.time + time, repeat = -1 });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			timers.Add(new Timer { method = methodName, due = Loop.time + time, repeat = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			timers.RemoveAll(t => t.method == methodName);
		}

		internal void RunTimers()
		{
			for (Timer t = Due(); t != null && this; t = Due())
			{
				if (t.repeat > 0)
					t.due += t.repeat;
				else
					timers.Remove(t);
				Call(t.method);
			}
		}

		private Timer Due()
		{
			return timers.Where(t => t.due <= Loop.time).OrderBy(t => t.due).FirstOrDefault();
		}

		private static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		/// <summary>Calls the most derived method of that name, public or not, taking the value or nothing.</summary>
		internal void Call(string methodName, object value = null)
		{
			MethodInfo[] found;
			if (!methods.TryGetValue((GetType(), methodName), out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
					list.AddRange(type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == methodName && m.GetParameters().Length <= 1));
				methods[(GetType(), methodName)] = found = list.ToArray();
			}
			foreach (MethodInfo m in found)
			{
				ParameterInfo[] p = m.GetParameters();
				if (p.Length == 1 && (value == null || !p[0].ParameterType.IsInstanceOfType(value)))
					continue;
				try
				{
					m.Invoke(this, p.Length == 0 ? null : new[] { value });
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
				return;
			}
		}
	}

	/// <summary>The stand-in's frame clock. Not part of Unity: the host and the tests run frames with it.</summary>
	public static class Loop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static float time;

		/// <summary>
		/// One frame of the given length: Start on each active component that has not started, then
		/// Update on each active one, then the Invoke timers that have come due.
		/// </summary>
		public static void Frame(float seconds)
		{
			time += seconds;
			Time.deltaTime = seconds;
			for (MonoBehaviour b = NextToStart(); b is not null; b = NextToStart())
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in Active())
				b.Call("Update");
			foreach (MonoBehaviour b in Active())
				b.RunTimers();
		}

		/// <summary>Destroys every object, so the next scene starts empty.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToArray())
				Object.Destroy(o);
		}

		private static MonoBehaviour NextToStart()
		{
			// enabled is not checked here or in Active, so a disabled behaviour still gets Start
			// and Update, which Unity withholds.
			return behaviours.FirstOrDefault(b => !b.started && b.gameObject.activeInHierarchy);
		}

		private static MonoBehaviour[] Active()
		{
			return behaviours.Where(b => b.started && b.gameObject.activeInHierarchy).ToArray();
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Mathf
	{
		public static int Max(int a, int b)
		{
			return Math.Max(a, b);
		}
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size;
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value)
		{
			integers[name] = value;
		}
	}

	/// <summary>The art is missing: every asset loads as a blank GameObject carrying an Animator.</summary>
	public class AssetBundle : Object
	{
		public Object Load(string assetName, Type type)
		{
			GameObject go = new GameObject(assetName);
			go.AddComponent<Animator>();
			return go;
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one
		{
			get { return new Vector3(1, 1, 1); }
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}
	}

	public struct Vector4
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Vector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(0, 0, 0, 1); }
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
	}

	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}
}
