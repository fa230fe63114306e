/*
 * Stand-in for the game engine (not the engine itself): the scene's objects and components.
 * GameObjects made with new join the scene; Destroy takes effect at the end of the frame that
 * EngineHost runs, and a destroyed object equals null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return Dead(a) && Dead(b) || ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && Dead(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Destroys a GameObject, the only kind that the scripts destroy.</summary>
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			// Any Object that is not a GameObject is ignored here, unlike Unity, which also
			// destroys components and assets.
			if (obj is GameObject go && !go.destroyed) EngineHost.pendingDestroys.Add((go, Time.time + t));
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, size = source.size };
			copy.transform.position = position;
			copy.transform.angle = rotation.angle;
			// Only the source's own components are copied; child objects under its transform are
			// not cloned, unlike Unity, which copies the whole hierarchy.
			foreach (Component c in source.components.Skip(1))
				copy.Attach(CopyFields(c, (Component)Activator.CreateInstance(c.GetType(), true)));
			return copy;
		}

		static Component CopyFields(Component from, Component to)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(from);
					f.SetValue(to, value is Material m ? new Material { color = m.color } : value);
				}
			return to;
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal Vector2 size = new Vector2(1, 1);
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			scene.Add(this);
		}

		internal Component Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			return c;
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public static GameObject Find(string name) { return scene.FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return scene.FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return scene.Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Collider2D collider2D { get { return owner.collider2D; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return owner.GetComponents<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		internal void Send(string message, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(this, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
		}
	}

	public class Transform : Component
	{
		Vector3 where;
		Transform up;
		readonly List<Transform> children = new List<Transform>();
		internal float angle;

		public Vector3 position
		{
			get { return where; }
			set
			{
				Vector3 shift = value - where;
				where = value;
				foreach (Transform child in children) child.position += shift;
			}
		}

		public Quaternion rotation { get { return new Quaternion { angle = angle }; } }

		public Transform parent
		{
			get { return up; }
			set
			{
				up?.children.Remove(this);
				up = value;
				value?.children.Add(this);
			}
		}

		internal IEnumerable<Transform> Children { get { return children; } }

		/// <summary>
		/// Only the z part is kept; x and y are ignored, unlike Unity, which turns about all three
		/// axes.
		/// </summary>
		public void Rotate(Vector3 eulers) { angle += eulers.z; }
	}
}
