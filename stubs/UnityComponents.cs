// Stand-in for the Unity engine's built-in components that the game's scripts use (renderers,
// colliders, particles, audio, animator, camera). There is no renderer and no audio here: each
// keeps its state (playing, clip, colour, enabled) and nothing more.
namespace UnityEngine
{
	public class Sprite : Object { }

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public Vector2 size = new Vector2(1f, 1f);
		public bool flipY;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	/// <summary>A box of the given size around the object's world position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component { }

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;

		/// <summary>A one-shot overlaps whatever the source plays and leaves its clip alone.</summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public class Animator : Behaviour { }

	public class Camera : Behaviour
	{
		public float aspect = 1.5f;

		/// <summary>The enabled camera tagged "MainCamera".</summary>
		public static Camera main => Engine.MainCamera();

		/// <summary>Screen and world units are one here.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}
}
