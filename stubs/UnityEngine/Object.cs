// Stand-in for the Unity engine: UnityEngine.Object (a destroyed object equals null, Destroy,
// Instantiate, DontDestroyOnLoad), ScriptableObject and the script attributes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public partial class Object
	{
		string _name = "";
		internal bool destroyed;
		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object x ? this == x : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// The short type name is printed, as in "Cube (GameObject)", where Unity prints the full
		/// name, "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		// Destroyed at the end of the frame, or t seconds of game time later.
		public static void Destroy(Object o, float t = 0f) { if ((object)o != null) Engine.destroyQueue.Add((o, Time.now + t)); }
		public static void DestroyObject(Object o, float t = 0f) { Destroy(o, t); }
		internal virtual void DestroyNow() { destroyed = true; }

		public static void DontDestroyOnLoad(Object o)
		{
			var g = o as GameObject ?? (o as Component)?.gameObject;
			if (g != null) g.transform.root.gameObject.keep = true;
		}

		// Clones a GameObject (or a component's GameObject) with its components, their field values
		// (references into the cloned tree point at the clones) and its children.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var g = original as GameObject ?? (original as Component)?.gameObject;
			if ((object)g == null)
			{
				// An object that is neither a GameObject nor a Component, such as a
				// ScriptableObject, gets a shallow memberwise copy here, so lists and other
				// reference fields stay shared with the original; Unity copies the serialized data
				// instead.
				var o = (Object)original.MemberwiseClone();
				o.name = original.name + "(Clone)";
				return o;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var c = Clone(g, null, map);
			foreach (var p in map)
				if (p.Key is Component k && !(k is Transform)) CopyFields(k, (Component)p.Value, map);
			c.transform.position = position;
			c.transform.rotation = rotation;
			c.name = g.name + "(Clone)";
			c.SetActive(g.activeSelf);
			return map[original];
		}

		static GameObject Clone(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			var c = new GameObject(g.name);
			c.transform.parent = parent;
			c.SetActive(parent != null && g.activeSelf);
			c.tag = g.tag;
			c.transform.lp = g.transform.lp; c.transform.lr = g.transform.lr; c.transform.ls = g.transform.ls;
			map[g] = c;
			map[g.transform] = c.transform;
			foreach (var k in g.components)
				if (!(k is Transform) && !k.destroyed) map[k] = c.AddComponent(k.GetType());
			foreach (var ch in g.transform.children) Clone(ch.gameObject, c.transform, map);
			return c;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out var r)) v = r;
					f.SetValue(to, v);
				}
			if (from is Behaviour b) ((Behaviour)to).on = b.on;
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
