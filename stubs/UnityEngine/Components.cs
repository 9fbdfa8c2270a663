// Stand-in for Unity's built-in components: Transform, RectTransform, Rigidbody, Collider,
// Renderer, MeshRenderer, Material, Texture2D (a blank placeholder), AudioSource, Camera,
// CanvasGroup and CanvasRenderer. Nothing is drawn or heard; each keeps the state it is given.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentTransform;

		public Vector3 localPosition { get; set; }

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 localScale { get; set; } = new Vector3 (1f, 1f, 1f);

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			// World position ignores the parent's scale, unlike Unity, where a scaled parent also
			// scales its children's offsets.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate (Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis (angle, axis);
		}
	}

	public class RectTransform : Transform
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public Vector3 velocity { get; set; }

		public Vector3 angularVelocity { get; set; }

		/// <summary>
		/// Only the set velocities move the body, with no gravity or collisions, unlike Unity,
		/// where a new Rigidbody falls under gravity.
		/// </summary>
		internal void Move (float dt)
		{
			position = position + velocity * dt;
			rotation = Quaternion.AngleAxis (angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * rotation;
		}
	}

	public class Collider : Component
	{
	}

	public class Renderer : Behaviour
	{
		bool ownMaterial;

		public Material sharedMaterial { get; set; } = new Material ();

		public Material material {
			get {
				if (!ownMaterial) {
					sharedMaterial = new Material (sharedMaterial);
					ownMaterial = true;
				}
				return sharedMaterial;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D> ();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();
		readonly Dictionary<string, Matrix4x4> matrices = new Dictionary<string, Matrix4x4> ();

		public Material ()
		{
		}

		public Material (Material source)
		{
			textures = new Dictionary<string, Texture2D> (source.textures);
			offsets = new Dictionary<string, Vector2> (source.offsets);
			matrices = new Dictionary<string, Matrix4x4> (source.matrices);
		}

		public void SetTexture (string name, Texture2D value)
		{
			textures [name] = value;
		}

		public Texture2D GetTexture (string name)
		{
			return textures.GetValueOrDefault (name);
		}

		public void SetTextureOffset (string name, Vector2 value)
		{
			offsets [name] = value;
		}

		public Vector2 GetTextureOffset (string name)
		{
			return offsets.GetValueOrDefault (name);
		}

		public void SetMatrix (string name, Matrix4x4 value)
		{
			matrices [name] = value;
		}

		public Matrix4x4 GetMatrix (string name)
		{
			return matrices.GetValueOrDefault (name);
		}
	}

	public class Texture2D : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public float pitch { get; set; } = 1f;

		public float volume { get; set; } = 1f;

		/// <summary>
		/// isPlaying stays true until Stop, unlike Unity, where it turns false when the clip ends.
		/// </summary>
		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;

		public static Camera main {
			get { return Host.Active ().Where (g => g.tag == "MainCamera").Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled); }
		}

		/// <summary>
		/// Always projects orthographically, unlike Unity, which uses perspective unless the camera
		/// is set to orthographic.
		/// </summary>
		public Vector3 ViewportToWorldPoint (Vector3 position)
		{
			float aspect = (float)Screen.width / Screen.height;
			var local = new Vector3 ((position.x * 2f - 1f) * orthographicSize * aspect, (position.y * 2f - 1f) * orthographicSize, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class CanvasGroup : Component
	{
		public float alpha { get; set; } = 1f;
	}

	public class CanvasRenderer : Component
	{
		float alpha = 1f;

		public void SetAlpha (float alpha)
		{
			this.alpha = alpha;
		}

		public float GetAlpha ()
		{
			return alpha;
		}
	}
}
