// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour and the Inspector attributes): objects live in the engine's
// scene list, components are found by type, messages are sent by method name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name
		{
			get => objectName;
			set => objectName = value;
		}

		/// <summary>Takes effect at the end of the frame, as in Unity; null does nothing.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null)
			{
				Engine.ScheduleDestroy(obj);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
			{
				go.keptOnLoad = true;
			}
		}

		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal bool keptOnLoad;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.Register(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal bool Alive => !destroyed && (transform.parent == null || transform.parent.gameObject.Alive);

		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>Adds first what [RequireComponent] names and runs Awake at once.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) == null)
				{
					AddComponent(required.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type, true);
			Attach(component);
			if (component is MonoBehaviour behaviour)
			{
				Engine.Invoke(behaviour, "Awake", null);
			}
			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
			{
				if (!component.destroyed && type.IsInstanceOfType(component))
				{
					return component;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

		public void SendMessage(string methodName) => Engine.Send(this, methodName, null);

		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, new[] { value });

		/// <summary>The first object of that name among those active in the hierarchy.</summary>
		public static GameObject Find(string name) => Engine.Find(name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public string tag
		{
			get => gameObject.tag;
			set => gameObject.tag = value;
		}

		public override string name
		{
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	/// <summary>
	/// Position, scale and Euler angles, local to the parent; the world position follows the
	/// parents with their scale applied (rotation is left out of it).
	/// </summary>
	public class Transform : Component
	{
		Vector3 localPos;
		Vector3 localScl = Vector3.one;
		Vector3 localEuler;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition
		{
			get => localPos;
			set => localPos = value;
		}

		public Vector3 localScale
		{
			get => localScl;
			set => localScl = value;
		}

		public Vector3 localEulerAngles
		{
			get => localEuler;
			set => localEuler = Normalize(value);
		}

		public Vector3 lossyScale => parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl);

		public Vector3 position
		{
			get => parentTransform == null ? localPos : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPos);
			set => localPos = parentTransform == null ? value : Divide(value - parentTransform.position, parentTransform.lossyScale);
		}

		public Vector3 eulerAngles
		{
			get => parentTransform == null ? localEuler : Normalize(parentTransform.eulerAngles + localEuler);
			set => localEuler = Normalize(parentTransform == null ? value : value - parentTransform.eulerAngles);
		}

		/// <summary>Setting it keeps the world position, scale and rotation, as in Unity.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 worldPosition = position;
				Vector3 worldScale = lossyScale;
				Vector3 worldEuler = eulerAngles;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				localScl = value == null ? worldScale : Divide(worldScale, value.lossyScale);
				position = worldPosition;
				eulerAngles = worldEuler;
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

		static float Normalize(float angle) => ((angle % 360f) + 360f) % 360f;

		static Vector3 Normalize(Vector3 v) => new Vector3(Normalize(v.x), Normalize(v.y), Normalize(v.z));
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine at once up to its first yield, then once a frame as it asks.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public static void print(object message) => Debug.Log(message);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type) => this.type = type;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height) { }
	}
}
