// Stand-in for the Unity engine's scene objects (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform) and the two component attributes the scripts carry. No editor: a new GameObject
// joins the scene that Host plays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get => objectName; set => objectName = value; }

		// A destroyed object tests false and equals null, as in the engine.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool la = a, lb = b;
			return la && lb ? ReferenceEquals(a, b) : la == lb;
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// This stub copies only the object's own components, each field by field, and sends them
		/// Awake; Unity's Instantiate also copies the object's children.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var copy = source.Clone(position, rotation);
			return original is GameObject ? (T)(Object)copy : (T)(Object)copy.GetComponent(original.GetType());
		}

		public static void Destroy(Object obj, float t = 0f) => Host.DestroyLater(obj, t);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag { get; set; } = "Untagged";

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			Add(new Transform());
			Host.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => active;
		/// <summary>
		/// Only the flag changes here. Unlike Unity, turning an object on sends no OnEnable, and it
		/// sends no Awake to components that were added while the object was off.
		/// </summary>
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!GetComponent(r.type)) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			Add(c);
			if (active && c is MonoBehaviour b) Host.Send(b, "Awake", null);
			return c;
		}

		// A RectTransform takes the place of the Transform, as the first component.
		void Add(Component c)
		{
			c.owner = this;
			if (c is Transform t && components.Count > 0)
			{
				t.CopyFrom(transform);
				components[0] = t;
			}
			else components.Add(c);
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.FirstOrDefault(c =>
		{
			for (var t = c.GetType(); t != null; t = t.BaseType) if (t.Name == type) return !c.destroyed;
			return false;
		});

		public void SendMessage(string methodName, object value = null)
		{
			if (!Host.Broadcast(this, methodName, value))
				Debug.LogError($"SendMessage {methodName} has no receiver! ({name})");
		}

		/// <summary>
		/// Matches the whole name only. Unity also reads a name with slashes as a path down the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.active && o.name == name);

		internal GameObject Clone(Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(name + "(Clone)") { tag = tag, active = active };
			copy.components.Clear();
			foreach (var c in components) copy.components.Add(c.CloneFor(copy));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.active)
				foreach (var b in copy.components.OfType<MonoBehaviour>().ToList()) Host.Send(b, "Awake", null);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public string tag { get => owner.tag; set => owner.tag = value; }
		public T GetComponent<T>() => owner.GetComponent<T>();
		public Component GetComponent(Type type) => owner.GetComponent(type);
		public Component GetComponent(string type) => owner.GetComponent(type);
		public void SendMessage(string methodName, object value = null) => owner.SendMessage(methodName, value);

		internal virtual Component CloneFor(GameObject copy)
		{
			var c = (Component)MemberwiseClone();
			c.owner = copy;
			return c;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Switching this sends no OnEnable or OnDisable here, unlike Unity, which calls them when
		/// a behaviour is turned on or off.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);

		internal override Component CloneFor(GameObject copy)
		{
			var b = (MonoBehaviour)base.CloneFor(copy);
			b.started = false;
			return b;
		}
	}

	public class Transform : Component
	{
		Vector3 euler;
		/// <summary>
		/// The position is stored as it is set, so children stay put when their parent moves,
		/// unlike Unity, where they move with it.
		/// </summary>
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;
		public Transform parent { get; set; }
		public Vector3 forward => rotation * Vector3.forward;

		// Local values are taken against the parent's position only; rotation and scale of parents are not carried.
		public Vector3 localPosition
		{
			get => parent ? position - parent.position : position;
			set => position = parent ? parent.position + value : value;
		}
		/// <summary>
		/// Only this setter and Rotate update the stored angles, so LookAt or setting rotation
		/// leaves them as they were. Unity works them out from the current rotation.
		/// </summary>
		public Vector3 localEulerAngles
		{
			get => euler;
			set { euler = value; rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public void Translate(Vector3 translation) => position += rotation * translation;
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
			euler += new Vector3(xAngle, yAngle, zAngle);
		}

		internal void CopyFrom(Transform t)
		{
			position = t.position; rotation = t.rotation; localScale = t.localScale; parent = t.parent; euler = t.euler;
		}
	}

	public class RectTransform : Transform { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
