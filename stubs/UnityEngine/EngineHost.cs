/*
 * Stand-in for the game engine (not the engine itself): the host's side. A test or the example
 * builds a scene with new GameObject, sets prefabs apart, moves and presses the pointer and runs
 * frames here; the level and address that the game asked for are read back here.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<(GameObject target, float due)> pendingDestroys = new List<(GameObject, float)>();
		static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>The last level that the game asked for.</summary>
		public static string Level { get; internal set; }
		/// <summary>The last address that the game asked to open.</summary>
		public static string Url { get; internal set; }

		/// <summary>Empties the scene, the stored preferences and the input, and seeds Random.</summary>
		public static void Reset(int seed = 0)
		{
			GameObject.scene.Clear();
			PlayerPrefs.values.Clear();
			pendingDestroys.Clear();
			contacts.Clear();
			Level = Url = null;
			Time.time = 0;
			Input.down = Input.up = false;
			Input.mousePosition = new Vector3();
			Random.source = new System.Random(seed);
		}

		/// <summary>Takes an object out of the scene so that it serves as a prefab.</summary>
		public static GameObject Prefab(GameObject go)
		{
			GameObject.scene.Remove(go);
			return go;
		}

		/// <summary>Sets the size of the object's box (1 x 1 unless set).</summary>
		public static void Box(GameObject go, float width, float height) { go.size = new Vector2(width, height); }

		public static void MovePointer(Vector3 pixels) { Input.mousePosition = pixels; }
		public static void Press() { Input.down = true; }
		public static void Release() { Input.up = true; }

		/// <summary>Runs one frame: Start where due, FixedUpdate, the physics step, Update, then the frame's Destroys (each sends OnDestroy).</summary>
		public static void Frame(float deltaTime = 0.02f)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> behaviours = GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				b.Send("Start");
			}
			behaviours.ForEach(b => b.Send("FixedUpdate"));
			Step(deltaTime);
			behaviours.ForEach(b => b.Send("Update"));
			foreach (var pending in pendingDestroys.Where(p => p.due <= Time.time + 1e-4f).ToList())
			{
				pendingDestroys.Remove(pending);
				Remove(pending.target);
			}
			Input.down = Input.up = false;
		}

		/// <summary>Runs frames for the given seconds.</summary>
		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += deltaTime) Frame(deltaTime);
		}

		static void Remove(GameObject go)
		{
			go.components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Send("OnDestroy"));
			go.destroyed = true;
			go.components.ForEach(c => c.destroyed = true);
			GameObject.scene.Remove(go);
			foreach (Transform child in go.transform.Children.ToList()) Remove(child.gameObject);
		}

		static void Step(float dt)
		{
			foreach (Rigidbody2D body in GameObject.scene.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b && !b.isKinematic).ToList())
			{
				body.velocity += new Vector2(0, -9.81f * body.gravityScale * dt);
				body.transform.position += (Vector3)(body.velocity * dt);
			}
			List<Collider2D> colliders = Colliders().ToList();
			contacts.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2));
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					Touch(colliders[i], colliders[j]);
		}

		static void Touch(Collider2D a, Collider2D b)
		{
			bool live = a.enabled && b.enabled;
			bool now = live && Overlap(a.gameObject, b.gameObject);
			bool was = contacts.Contains((a, b));
			string message = now ? (was ? "OnTriggerStay2D" : "OnTriggerEnter2D") : was && live ? "OnTriggerExit2D" : null;
			if (now) contacts.Add((a, b)); else contacts.Remove((a, b));
			if (message == null) return;
			foreach (MonoBehaviour m in a.gameObject.GetComponents<MonoBehaviour>()) m.Send(message, b);
			foreach (MonoBehaviour m in b.gameObject.GetComponents<MonoBehaviour>()) m.Send(message, a);
		}

		internal static IEnumerable<Collider2D> Colliders()
		{
			return GameObject.scene.Select(g => g.GetComponent<Collider2D>()).Where(c => c && c.enabled);
		}

		/// <summary>Half the size of the object's box, turned by its z angle, as axis-aligned bounds.</summary>
		internal static Vector3 Extents(GameObject go)
		{
			double turn = go.transform.angle * Math.PI / 180;
			float cos = (float)Math.Abs(Math.Cos(turn)), sin = (float)Math.Abs(Math.Sin(turn));
			return new Vector3((go.size.x * cos + go.size.y * sin) / 2, (go.size.x * sin + go.size.y * cos) / 2, 0);
		}

		internal static bool Holds(GameObject go, Vector2 point)
		{
			Vector3 e = Extents(go), c = go.transform.position;
			return Math.Abs(point.x - c.x) <= e.x && Math.Abs(point.y - c.y) <= e.y;
		}

		static bool Overlap(GameObject a, GameObject b)
		{
			Vector3 ea = Extents(a), eb = Extents(b), d = a.transform.position - b.transform.position;
			return Math.Abs(d.x) < ea.x + eb.x && Math.Abs(d.y) < ea.y + eb.y;
		}
	}
}
