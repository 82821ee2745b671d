// Stand-in for the Unity engine: objects, components, the transform hierarchy, and the serializer
// that gives a new component's fields what a scene file would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Nothing here filters by activeness, unlike Unity, whose FindObjectsOfType skips inactive
		/// objects by default.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Player.components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Destroys at once, children first, and takes only a GameObject. Unity defers destruction
		/// to the end of the frame and also accepts components.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = (GameObject)obj;
			while (go.transform.childCount > 0) Destroy(go.transform.GetChild(0).gameObject);
			foreach (Component c in go.components) Player.Remove(c);
			go.transform.SetParent(null);
			go.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value) { activeSelf = value; }

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
			{
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(need.type) == null) AddComponent(need.type);
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Serializer.Fill(c, 0);
			Player.Add(c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine); }
		public void StopCoroutine(IEnumerator routine) { Player.StopCoroutine(routine); }
	}

	/// <summary>
	/// Positions add up along the parents; rotation and scale do not carry to children.
	/// </summary>
	public class Transform : Component
	{
		List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition { get; set; }
		public Vector3 localEulerAngles { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
		public int childCount => children.Count;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Matches a direct child's name only. Unity's Transform.Find also follows paths separated
		/// by slashes.
		/// </summary>
		public Transform Find(string name) { return children.FirstOrDefault(child => child.name == name); }

		public void SetParent(Transform new_parent)
		{
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = new_parent;
			new_parent?.children.Add(this);
			position = world;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	static class Serializer
	{
		const BindingFlags own_fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>
		/// Serialized fields left null get "", an empty list or array, a new UnityEvent, or a new
		/// [Serializable] class or struct filled the same way.
		/// </summary>
		internal static void Fill(object target, int depth)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(own_fields))
				{
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
					Type type = f.FieldType;
					object value = f.GetValue(target);
					if (value == null && type == typeof(string)) value = string.Empty;
					else if (value == null && type.IsArray) value = Array.CreateInstance(type.GetElementType(), 0);
					else if (value == null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(type);
					else if (value == null && type == typeof(Events.UnityEvent)) value = new Events.UnityEvent();
					else if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsPrimitive && !type.IsEnum && depth < 7
						&& (value != null || type.GetConstructor(Type.EmptyTypes) != null))
					{
						value = value ?? Activator.CreateInstance(type);
						Fill(value, depth + 1);
					}
					else continue;
					f.SetValue(target, value);
				}
			}
		}
	}
}
