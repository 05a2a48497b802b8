// Stand-in for the Unity engine: the components and assets the scripts use. Nothing is rendered.
namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored here, whereas Unity creates a texture of that size.
		/// </summary>
		public Texture2D(int width, int height)
		{
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public void SetColor(string propertyName, Color value)
		{
			// Only "_Color" is kept here, whereas Unity stores any named colour property.
			if ("_Color" == propertyName)
			{
				color = value;
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		private Material ownMaterial;

		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material()); }
			set { ownMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Light : Behaviour
	{
	}

	public class Mesh : Object
	{
		public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class HingeJoint : Component
	{
	}

	public class ParticleEmitter : Component
	{
	}

	// An orthographic camera: one world unit is Screen.height / (2 * orthographicSize) pixels.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5.0f;

		public static Camera main
		{
			get
			{
				// The enabled flag is not checked here, whereas Unity returns the first enabled
				// camera tagged MainCamera.
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					if (null != go.GetComponent<Camera>())
					{
						return go.GetComponent<Camera>();
					}
				}
				return null;
			}
		}

		private float PixelsPerUnit
		{
			get { return Screen.height / (2.0f * orthographicSize); }
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(Vector3.Dot(d, transform.right) * PixelsPerUnit + Screen.width * 0.5f, Vector3.Dot(d, transform.up) * PixelsPerUnit + Screen.height * 0.5f, Vector3.Dot(d, transform.forward));
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 offset = transform.right * ((p.x - Screen.width * 0.5f) / PixelsPerUnit) + transform.up * ((p.y - Screen.height * 0.5f) / PixelsPerUnit);
			return new Ray(transform.position + offset, transform.forward);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;

		public Bounds bounds
		{
			// Built from position and local scale alone, whereas Unity gives the world-space box
			// of the collider's shape.
			get { return new Bounds(transform.position, transform.localScale); }
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;

		// A unit mass: a force held for one fixed step.
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * Time.fixedDeltaTime;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1.0f;
		public float pitch = 1.0f;
		public bool loop;

		public void Play()
		{
			if (null != clip)
			{
				Host.played.Add((clip.name, volume, pitch));
			}
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Collider thisCollider;
	}

	// Built by the host: the stand-in detects no collisions itself.
	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts = new ContactPoint[0];
	}
}
