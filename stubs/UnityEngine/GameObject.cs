// Stand-in for the Unity engine: GameObject (components, activation, tags, SendMessage) and Transform.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public partial class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool self = true;
		/// <summary>
		/// Any string can be stored as a tag here, while Unity throws when a tag that is not
		/// defined in the project is set.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { go = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy) Changed(!was);
		}

		// activeInHierarchy changed: Awake/OnEnable or OnDisable (and coroutines stop) down the tree.
		internal void Changed(bool on)
		{
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour m && !m.destroyed)
				{
					if (on) m.Activate();
					else { m.Deactivate(); Engine.StopAll(m); }
				}
			foreach (var ch in transform.children.ToArray())
				if (ch.gameObject.self) ch.gameObject.Changed(on);
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			foreach (var ch in transform.children.ToArray()) ch.gameObject.DestroyNow();
			foreach (var c in components.ToArray()) c.DestroyNow();
			destroyed = true;
			transform.parent?.children.Remove(transform);
			Engine.objects.Remove(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(System.Type type)
		{
			var c = (Component)System.Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour m) m.Activate();
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components) if (c is T t && !c.destroyed) return t;
			return default(T);
		}
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var l = new List<T>();
			Collect(l, includeInactive);
			return l.ToArray();
		}
		void Collect<T>(List<T> l, bool all)
		{
			if (!all && !activeInHierarchy) return;
			l.AddRange(GetComponents<T>());
			foreach (var ch in transform.children) ch.gameObject.Collect(l, all);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined simply gives an empty array here, unlike Unity, which
			// throws for an undefined tag.
			return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		// Calls the method on every script of this object that has it.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Engine.Call(c, methodName, value);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public partial class Transform : Component
	{
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;
		Transform p;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		Vector3 S { get { return p == null ? ls : Vector3.Scale(p.S, ls); } }
		public Vector3 position
		{
			get { return p == null ? lp : p.position + p.rotation * Vector3.Scale(p.S, lp); }
			set { lp = p == null ? value : Vector3.Scale(Quaternion.Inverse(p.rotation) * (value - p.position), new Vector3(1 / p.S.x, 1 / p.S.y, 1 / p.S.z)); }
		}
		public Quaternion rotation
		{
			get { return p == null ? lr : p.rotation * lr; }
			set { lr = p == null ? value : Quaternion.Inverse(p.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Keeps the world position and rotation, and the parent's children list in sync.
		public Transform parent
		{
			get { return p; }
			set
			{
				var pos = position; var rot = rotation;
				bool was = gameObject.activeInHierarchy;
				p?.children.Remove(this);
				p = value;
				p?.children.Add(this);
				position = pos; rotation = rot;
				if (was != gameObject.activeInHierarchy) gameObject.Changed(!was);
			}
		}
		public Transform root { get { return p == null ? this : p.root; } }
		public int childCount { get { return children.Count; } }
		/// <summary>
		/// An out-of-range index throws ArgumentOutOfRangeException from the list here, whereas
		/// Unity throws its own UnityException.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }
	}
}
