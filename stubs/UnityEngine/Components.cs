// Stand-in for the Unity engine: Component, Behaviour and the plain built-in components (Rigidbody,
// Collider, Renderer, AudioSource, GUITexture). Nothing is drawn, heard or simulated beyond this.
namespace UnityEngine
{
	public partial class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go?.transform; } }
		public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }

		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Renderer renderer { get { return go.renderer; } }
		public AudioSource audio { get { return go.audio; } }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			if (this is MonoBehaviour m)
			{
				m.Deactivate();
				Engine.StopAll(m);
				if (m.awoken) Engine.Call(m, "OnDestroy");
			}
			destroyed = true;
			go?.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		internal bool on = true;
		public bool enabled { get { return on; } set { if (on == value) return; on = value; Toggled(); } }
		internal virtual void Toggled() { }
	}

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f;

		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
		{
			float k = mode == ForceMode.Impulse ? 1f : Time.deltaTime;
			velocity += force * (k / mass);
			// Unlike Unity, the torque is not divided by any inertia tensor: k times the torque
			// goes straight into angularVelocity, whatever the mass.
			angularVelocity += Vector3.Cross(position - transform.position, force) * k;
		}

		// Called by the frame: moves and turns the transform by one frame of velocity.
		internal void Move()
		{
			// No gravity, drag or collision acts here, while a Unity Rigidbody falls under gravity
			// by default.
			transform.position += velocity * Time.deltaTime;
			float a = angularVelocity.magnitude;
			if (a > 0f) transform.rotation = Quaternion.AngleAxis(a * Time.deltaTime * Mathf.Rad2Deg, angularVelocity / a) * transform.rotation;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}
	public class BoxCollider : Collider { }

	public class Renderer : Component
	{
		Material m;
		public Material material { get { return m ?? (m = new Material()); } set { m = value; } }
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, maxDistance = 500f;
		public bool loop, mute;
		public AudioRolloffMode rolloffMode;
		double start = -1;
		public void Play() { start = Time.now; }
		public void Stop() { start = -1; }
		// Playing from Play until clip.length seconds of game time have passed, unless it loops.
		public bool isPlaying { get { return start >= 0 && clip != null && (loop || Time.now - start < clip.length); } }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}
}
