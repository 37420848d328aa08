// Stand-in for the Unity engine, not the engine: cameras, sprites, sounds and 2D colliders. Nothing
// is drawn and no sound is heard: a sound that plays writes a line on the console.
using System;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		/// <summary>
		/// Orthographic: the screen's height spans twice orthographicSize around the camera, and z is
		/// the distance in front of it.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float unitsPerPixel = 2 * orthographicSize / Screen.height;
			Vector3 at = transform.position;
			return new Vector3(at.x + (position.x - Screen.width / 2f) * unitsPerPixel, at.y + (position.y - Screen.height / 2f) * unitsPerPixel, at.z + position.z);
		}
	}

	public class Sprite : Object {
		public Bounds bounds;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
	}

	public class GUITexture : Behaviour {
		public Color color = Color.white;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		/// <summary>
		/// With no sound device, a sound is over as soon as it starts.
		/// </summary>
		public bool isPlaying {
			get { return false; }
		}

		public void Play() {
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("[sound] {0} plays {1}", name, clip == null ? "nothing" : clip.name);
		}
	}

	/// <summary>
	/// Every collider is a trigger: an axis-aligned box (half width, half height) grown by a radius,
	/// centred on its object.
	/// </summary>
	public class Collider2D : Behaviour {
		internal virtual Vector2 half {
			get { return new Vector2(0, 0); }
		}

		internal virtual float reach {
			get { return 0; }
		}

		internal bool Overlaps(Collider2D other) {
			Vector3 d = transform.position - other.transform.position;
			float dx = Math.Max(0, Math.Abs(d.x) - half.x - other.half.x), dy = Math.Max(0, Math.Abs(d.y) - half.y - other.half.y);
			return dx * dx + dy * dy <= (reach + other.reach) * (reach + other.reach);
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;

		internal override float reach {
			get { return radius; }
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 half {
			get { return new Vector2(size.x / 2, size.y / 2); }
		}
	}
}
