/*
 * Builds a scene in code. Obj and Add create named, optionally parented objects, and Button also
 * adds a collider and an invoke target. FillDefaults runs after a scene's explicit wiring: it
 * walks every component whose type comes from GameManager's assembly and gives its null serialised
 * fields blank values through Fill and Blank. Blanks uses the same Blank to build arrays of
 * numbered placeholders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part of loading a scene: makes GameObjects, puts components on them, and fills what
/// is still null as Unity's serializer would leave it.
/// </summary>
public static class SceneKit
{
	public static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>A button: the control, its collider, and optionally the method it invokes.</summary>
	public static UIButton Button(string name, GameObject parent, MonoBehaviour target = null, string method = null)
	{
		UIButton b = Add<UIButton>(name, parent);
		b.gameObject.AddComponent<BoxCollider>();
		b.scriptWithMethodToInvoke = target;
		b.methodToInvoke = method;
		return b;
	}

	static readonly Assembly Game = typeof(GameManager).Assembly;

	/// <summary>Gives every still-null serialised field of every component a value.</summary>
	public static void FillDefaults()
	{
		// Iterates over a copy because Blank creates GameObjects while this loop runs. The new
		// objects are not in the snapshot, so they are not filled themselves.
		foreach (GameObject go in new List<GameObject>(Engine.AllGameObjects))
			foreach (Component c in go.GetComponents<Component>())
				if (c.GetType().Assembly == Game) Fill(c, c.GetType());
	}

	static void Fill(object owner, Type t)
	{
		// Walks up the base-type chain to MonoBehaviour. DeclaredOnly makes each level list only
		// its own fields, including private ones.
		for (; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				// Follows Unity's serialisation rule: readonly fields, [NonSerialized] fields, and
				// non-public fields without [SerializeField] are skipped.
				if (f.IsInitOnly || f.IsNotSerialized || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
				object v = f.GetValue(owner);
				// UnityEngine.Object values go through that type's own != operator rather than a
				// plain reference null check.
				if (v is UnityEngine.Object o ? o != null : v != null) continue;
				v = Blank(f.FieldType, f.Name);
				if (v != null) f.SetValue(owner, v);
			}
	}

	static object Blank(Type t, string name)
	{
		if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
		if (t == typeof(GameObject)) return new GameObject(name);
		// Comes before the Component case, so a field typed as one of the game's own
		// non-[Serializable] classes, managers included, stays null. By contrast, an unset
		// GameObject field such as SubWindow.ownBookPrefab becomes a new GameObject named after
		// the field.
		if (t.Assembly == Game && !t.IsDefined(typeof(SerializableAttribute), false)) return null;
		if (typeof(Component).IsAssignableFrom(t)) return new GameObject(name).AddComponent(t);
		if (typeof(UnityEngine.Object).IsAssignableFrom(t))
		{
			UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(t, true);
			o.name = name;
			return o;
		}
		if (t == typeof(GUIStyle) || t == typeof(GUISkin) || t.IsGenericType || t.IsDefined(typeof(SerializableAttribute), false))
			return t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : null;
		return null;
	}

	public static T[] Blanks<T>(string name, int n) where T : UnityEngine.Object
	{
		T[] a = new T[n];
		for (int i = 0; i < n; i++) a[i] = (T)Blank(typeof(T), name + (i + 1));
		return a;
	}
}
