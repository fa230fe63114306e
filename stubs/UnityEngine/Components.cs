/*
 * Stand-in for the game engine (not the engine itself): the components that the scripts reach,
 * holding their state with no rendering, sound or particles.
 */
namespace UnityEngine
{
	/// <summary>
	/// Bounds come from the object's box size set through EngineHost, not from the sprite's mesh as
	/// in Unity.
	/// </summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public string sortingLayerName = "Default";

		public Bounds bounds { get { return new Bounds { center = transform.position, extents = EngineHost.Extents(gameObject) }; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Collider2D : Component
	{
		public bool enabled = true;

		public Rigidbody2D attachedRigidbody { get { return GetComponent<Rigidbody2D>(); } }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1f;

		public float rotation { get { return transform.angle; } }

		public void MoveRotation(float angle) { transform.angle = angle; }
		/// <summary>
		/// Mass is ignored here, unlike Unity, which divides the force by the body's mass.
		/// </summary>
		public void AddForce(Vector2 force) { velocity += force * Time.deltaTime; }
	}

	public class ParticleEmitter : Component
	{
		public bool enabled;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		/// <summary>
		/// Play only sets isPlaying, which never turns false again here, unlike Unity, where it
		/// does when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	/// <summary>Orthographic, size 5, at the origin, over Screen.width by Screen.height pixels.</summary>
	public class Camera : Component
	{
		public float farClipPlane = 1000f;

		public static Camera main
		{
			get
			{
				GameObject holder = GameObject.FindGameObjectWithTag("MainCamera");
				return holder ? holder.GetComponent<Camera>() : null;
			}
		}

		static float Unit { get { return Screen.height / 10f; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3((p.x - Screen.width / 2f) / Unit, (p.y - Screen.height / 2f) / Unit, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			return new Vector3(p.x * Unit + Screen.width / 2f, p.y * Unit + Screen.height / 2f, p.z);
		}
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}
}
