// Stand-in for Unity's object model, not Unity itself: objects, components, the transform
// hierarchy, scripts and the value types that the scripts in src/ use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		/// <summary>False for null and for a destroyed object.</summary>
		public static implicit operator bool(Object o) => o is object && !o.destroyed;

		internal virtual void Kill() => destroyed = true;

		public static void Destroy(Object o)
		{
			if (o)
				o.Kill();
		}

		/// <summary>Keeps a root object through scene loads.</summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		public static T FindObjectOfType<T>() where T : Object =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>An object that becomes active gets Awake, the first time, with its children.</summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Engine.Awaken(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { name = name, gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public bool CompareTag(string tag) => this.tag == tag;

		internal override void Kill()
		{
			base.Kill();
			Engine.objects.Remove(this);
			transform.SetParent(null);
			foreach (var c in components)
				c.Kill();
			foreach (var child in transform.children.ToList())
				child.gameObject.Kill();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Quaternion rotation;

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		/// <summary>Calls the named method after this many seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

		/// <summary>Runs to the first yield now, then a step a frame; an AsyncOperation is waited for.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
	}
}
