// Stand-in for the Unity engine (not Unity's code): the object model that the game's scripts use.
// Objects, components and their lifecycle are run by the host loop in Host.cs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object counts as null, as in Unity.
		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && !Alive(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Host.Destroy(obj, false); }
		public static void DestroyImmediate(Object obj) { Host.Destroy(obj, true); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }

		public static Object FindObjectOfType(Type type) { return Host.Find(type); }
		public static T FindObjectOfType<T>() where T : Object { return (T)Host.Find(typeof(T)); }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform transformComponent;
		bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("GameObject") { }
		public GameObject(string name)
		{
			this.name = name;
			transformComponent = new Transform();
			Attach(transformComponent);
			Host.objects.Add(this);
		}

		public Transform transform { get { return transformComponent; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Host.ActiveChanged(this, !was);
		}

		public bool CompareTag(string other) { return tag == other; }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		// Only active objects are searched, as in Unity.
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform.children)
				if ((found = child.gameObject.GetComponentInChildren<T>()) != null) return found;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

		// Required components are added first, through the same path, so their scripts get the same lifecycle.
		Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			// Adding a UI graphic turns the Transform into a RectTransform, as in Unity.
			if (c is UI.Graphic && !(transform is RectTransform)) transformComponent = transform.ConvertTo(new RectTransform());
			Attach(c);
			if (c is MonoBehaviour mb) Host.Added(mb);
			return c;
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			if (c is Transform) components.Insert(0, c); else components.Add(c);
		}

		// Calls the named method, private too, on every script of the object (Unity's SendMessage).
		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) Host.Call(mb, methodName, value);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			return Host.objects.FindAll(g => !g.destroyed && g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public bool CompareTag(string other) { return owner.CompareTag(other); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy) Host.Call(mb, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy) throw new InvalidOperationException("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
			Coroutine c = new Coroutine(routine);
			coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopAllCoroutines() { foreach (Coroutine c in coroutines) c.done = true; coroutines.Clear(); }

		public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Pending { target = this, method = methodName, at = Host.now + time }); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly Stack<System.Collections.IEnumerator> stack = new Stack<System.Collections.IEnumerator>();
		internal bool done;
		object waitFor;
		double resumeAt;
		int fromFrame;

		internal Coroutine(System.Collections.IEnumerator routine) { stack.Push(routine); }

		internal bool Ready()
		{
			if (done || Host.frame <= fromFrame) return false;
			if (waitFor is Coroutine inner) return inner.done;
			return Host.now >= resumeAt - 1e-6;
		}

		// Runs to the next yield; a yielded IEnumerator runs nested, as in Unity.
		internal void Step()
		{
			while (stack.Count > 0)
			{
				System.Collections.IEnumerator top = stack.Peek();
				if (!top.MoveNext()) { stack.Pop(); continue; }
				object current = top.Current;
				if (current is System.Collections.IEnumerator nested) { stack.Push(nested); continue; }
				waitFor = current;
				fromFrame = Host.frame;
				resumeAt = current is WaitForSeconds w ? Host.now + w.seconds : 0;
				return;
			}
			done = true;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	/// <summary>
	/// The header text is dropped in this stub; Unity's HeaderAttribute keeps it in its header
	/// field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
}
