// A plain stand-in for Unity's object model, written for the scripts in src/; not Unity's own code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Mimics Unity's object model on plain lists: GameObjects hold their components, Transforms
	/// hold their children, and Host tracks roots and new behaviours. Object has no overloaded ==,
	/// so a destroyed object doesn't compare equal to null here, as it does in Unity.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Host.Destroy takes a component's whole GameObject, so destroying a component removes its
		/// object here; Unity removes only that component.
		/// </summary>
		public static void Destroy(Object obj) => Host.Destroy(obj, 0);
		public static void Destroy(Object obj, float t) => Host.Destroy(obj, t);
		/// <summary>
		/// Only a GameObject can be copied here: a component throws InvalidCastException, while
		/// Unity clones its object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Host.Instantiate((GameObject)original, position, rotation);
		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		/// <summary>Host side: the layer that raycast masks test.</summary>
		public int layer;
		internal bool activeSelf = true, prefab, destroyed;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) Host.roots.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Host.Awaken(this);
		}

		public bool activeInHierarchy => activeSelf && !destroyed &&
			(transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy);

		/// <summary>Host side: adds a component as the inspector would.</summary>
		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		internal Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			// Awake waits for a later Host.Wake or Awaken here; Unity runs it inside AddComponent
			// when the object is active.
			if (c is MonoBehaviour mb) Host.fresh.Add(mb);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components) if (c is T t) return t;
			return default;
		}

		internal Component GetComponent(Type type)
		{
			foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (var child in transform.children)
			{
				if (!child.gameObject.activeSelf) continue;
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default;
		}

		public void SendMessage(string methodName) => Host.Send(this, methodName, null, false);
		public void SendMessage(string methodName, object value) => Host.Send(this, methodName, value, true);
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public override string name { get => go.name; set => go.name = value; }
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type type) => go.GetComponent(type);
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public void SendMessage(string methodName) => go.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Host side: not copied by Instantiate.</summary>
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.Invoke(this, methodName, time, repeatRate);
		public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(c => c.target == this && c.method == methodName);
		public void StartCoroutine(string methodName) => Host.StartCoroutine(this, methodName);
		public void StopCoroutine(string methodName) => Host.StopCoroutine(this, methodName);
	}

	public class Transform : Component
	{
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		Vector3 scale = new Vector3(1, 1, 1);
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localScale { get => scale; set => scale = value; }

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : Quaternion.Mul(parentTransform.rotation, localRotation);
			set => localRotation = parentTransform == null ? value : Quaternion.Mul(parentTransform.rotation.inverse, value);
		}

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				else Host.roots.Remove(go);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				else if (!go.prefab) Host.roots.Add(go);
				position = p;
				rotation = r;
			}
		}

		public Vector3 forward => Quaternion.Mul(rotation, Vector3.forward);
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Translate(Vector3 translation) => position = position + TransformDirection(translation);
		public Vector3 TransformDirection(Vector3 direction) => Quaternion.Mul(rotation, direction);

		internal Vector3 lossyScale => parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale);

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPosition + Quaternion.Mul(localRotation, Vector3.Scale(scale, p));
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		internal Vector3 InverseTransformPoint(Vector3 world)
		{
			Vector3 p = parentTransform == null ? world : parentTransform.InverseTransformPoint(world);
			p = Quaternion.Mul(localRotation.inverse, p - localPosition);
			return new Vector3(p.x / scale.x, p.y / scale.y, p.z / scale.z);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent adds no required component here, unlike Unity.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
