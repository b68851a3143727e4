// Stand-in for the Unity Serializer plug-in: LevelSerializer saves and loads the level's state (SPEC section 3),
// kept in PlayerPrefs. Objects are keyed by their path of names (a renamed one by its UniqueIdentifier); UnityEngine.Object values are stored as
// references to scene objects; every other value goes through one Newtonsoft.Json document.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;
using UObject = UnityEngine.Object;

public static class LevelSerializer
{
	public static bool IsDeserializing { get; private set; }
	public static string PlayerName = "";
	public static event Action<string, float> Progress;

	const string ResumeKey = "LevelSerializer.Resume", SavesKey = "LevelSerializer.Saves";

	public class SaveEntry
	{
		public string Caption, Data;
		public void Load() { LoadLevelData(Data); }
	}

	// SavedGames[player] is that player's list (empty when none); Count is the number of players with saves.
	public class SaveLookup
	{
		internal Dictionary<string, List<SaveEntry>> d;
		public List<SaveEntry> this[string player] { get { List<SaveEntry> l; return d.TryGetValue(player ?? "", out l) ? l : new List<SaveEntry>(); } }
		public int Count { get { return d.Count; } }
	}

	static string savesRaw;
	static SaveLookup saves;
	public static SaveLookup SavedGames
	{
		get
		{
			string s = PlayerPrefs.GetString(SavesKey);
			if (saves == null || s != savesRaw) { savesRaw = s; saves = new SaveLookup { d = ParseSaves(s) }; }
			return saves;
		}
	}
	static Dictionary<string, List<SaveEntry>> ParseSaves(string s)
	{
		return string.IsNullOrEmpty(s) ? new Dictionary<string, List<SaveEntry>>() : JsonConvert.DeserializeObject<Dictionary<string, List<SaveEntry>>>(s);
	}

	public static void Checkpoint() { PlayerPrefs.SetString(ResumeKey, Store(null)); }
	public static bool CanResume { get { return PlayerPrefs.HasKey(ResumeKey) && PlayerPrefs.GetString(ResumeKey) != ""; } }
	public static void Resume() { if (CanResume) LoadLevelData(PlayerPrefs.GetString(ResumeKey)); }

	public static void SaveGame(string caption)
	{
		var d = ParseSaves(PlayerPrefs.GetString(SavesKey)); // a fresh copy: callers may be iterating the old lists
		List<SaveEntry> l;
		if (!d.TryGetValue(PlayerName ?? "", out l)) d[PlayerName ?? ""] = l = new List<SaveEntry>();
		l.Add(new SaveEntry { Caption = caption, Data = Store(null) });
		PlayerPrefs.SetString(SavesKey, JsonConvert.SerializeObject(d));
	}

	public static byte[] SerializeLevel(bool urgent = false, string id = null) { return Encoding.UTF8.GetBytes(Store(id)); }

	public static void LoadNow(byte[] data, bool dontDeleteExistingItems = false, bool showLoadingGUI = false)
	{
		if (data == null || data.Length == 0) return;
		var lv = Parse(Encoding.UTF8.GetString(data));
		IsDeserializing = true;
		try { Apply(lv, dontDeleteExistingItems); } finally { IsDeserializing = false; }
		Report("Loading", 1);
	}

	static void LoadLevelData(string json)
	{
		var lv = Parse(json);
		IsDeserializing = true;
		try
		{
			Application.LoadLevel(Application.loadedLevel);
			Engine.Frame(); // Start runs while IsDeserializing is true
			Apply(lv, false);
		}
		finally { IsDeserializing = false; }
		Report("Loading", 1);
	}

	static void Report(string section, float complete) { if (Progress != null) Progress(section, complete); }

	// The save document.
	class Level { public List<Obj> o = new List<Obj>(); }
	class Obj { public string p; public bool a; public Vector3 pos, scl; public Quaternion rot; public List<Comp> c = new List<Comp>(); }
	class Comp { public string t; public Dictionary<string, object> f = new Dictionary<string, object>(); }
	class Ref { public string p, t; public int i; }
	class RefList { public Ref[] r; }
	static readonly Ref Skip = new Ref();

	static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
	{
		TypeNameHandling = TypeNameHandling.Auto,
		PreserveReferencesHandling = PreserveReferencesHandling.Objects,
		ObjectCreationHandling = ObjectCreationHandling.Replace,
		ContractResolver = new Resolver(),
		Converters = { new NullConverter() },
		Error = (s, e) => e.ErrorContext.Handled = true, // a member that cannot be stored is left out
	};

	static Level Parse(string json) { return JsonConvert.DeserializeObject<Level>(json, Settings); }

	// Paths of the live objects, parents before children; a repeated path gets "#n".
	static Dictionary<GameObject, string> Index()
	{
		var keys = new Dictionary<GameObject, string>(ReferenceEqualityComparer.Instance);
		var seen = new Dictionary<string, int>();
		Action<Transform, string> walk = null;
		walk = (t, pre) =>
		{
			string k = pre + t.gameObject.name;
			int n;
			seen.TryGetValue(k, out n);
			seen[k] = n + 1;
			if (n > 0) k += "#" + n;
			keys[t.gameObject] = k;
			for (int i = 0; i < t.childCount; i++) walk(t.GetChild(i), k + "/");
		};
		foreach (var g in Engine.AllGameObjects.ToList()) if (g.transform.parent == null) walk(g.transform, "");
		return keys;
	}

	static string Name(Type t) { return t.FullName + ", " + t.Assembly.GetName().Name; }

	static IEnumerable<Component> Comps(GameObject g) { return g.GetComponents<Component>().Where(c => !(c is Transform)); }

	// Public or [SerializeField]/[SerializeThis] instance fields, below the engine's base classes.
	static IEnumerable<FieldInfo> Fields(Type t)
	{
		for (; t != null && !t.IsAssignableFrom(typeof(MonoBehaviour)); t = t.BaseType)
			foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if ((f.IsPublic || f.IsDefined(typeof(SerializeField)) || f.IsDefined(typeof(SerializeThis))) && !f.IsInitOnly
					&& !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsDefined(typeof(DoNotSerialize)) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
					yield return f;
	}

	static string Store(string id)
	{
		Report("Storing", 0);
		var idx = Index();
		var lv = new Level();
		string root = null;
		if (id != null)
		{
			var only = idx.Keys.FirstOrDefault(g => { var u = g.GetComponent<UniqueIdentifier>(); return u != null && u.Id == id; });
			root = only == null ? "\n" : idx[only]; // "\n": no such object, nothing is stored
		}
		foreach (var kv in idx)
		{
			if (root != null && kv.Value != root && !kv.Value.StartsWith(root + "/")) continue;
			var t = kv.Key.transform;
			var o = new Obj { p = kv.Value, a = kv.Key.activeSelf, pos = t.position, rot = t.rotation, scl = t.localScale };
			foreach (var c in Comps(kv.Key))
			{
				var cs = new Comp { t = Name(c.GetType()) };
				foreach (var f in Fields(c.GetType()))
				{
					object v = f.GetValue(c);
					var l = v as IList;
					if (v is UObject) v = ToRef(v, idx);
					else if (l != null && l.Cast<object>().Any(e => e is UObject))
					{
						var r = l.Cast<object>().Select(e => ToRef(e, idx)).ToArray();
						v = r.Contains(Skip) ? Skip : new RefList { r = r };
					}
					if (v != Skip) cs.f.TryAdd(f.Name, v);
				}
				o.c.Add(cs);
			}
			lv.o.Add(o);
		}
		string json = JsonConvert.SerializeObject(lv, Settings);
		Report("Storing", 1);
		return json;
	}

	// A reference to a scene object (path, component type and index); Skip for anything else.
	static Ref ToRef(object v, Dictionary<GameObject, string> idx)
	{
		var u = v as UObject;
		if ((object)u == null) return v == null ? null : Skip;
		if (u == null) return null; // destroyed
		var c = u as Component;
		var g = c != null ? c.gameObject : u as GameObject;
		string p;
		if (g == null || !idx.TryGetValue(g, out p)) return Skip;
		if (c == null) return new Ref { p = p };
		return new Ref { p = p, t = Name(c.GetType()), i = g.GetComponents<Component>().Where(x => x.GetType() == c.GetType()).ToList().IndexOf(c) };
	}

	static object Resolve(Ref r, Dictionary<string, GameObject> live, object cur)
	{
		GameObject g;
		if (r == null) return null;
		if (!live.TryGetValue(r.p, out g)) return cur;
		if (r.t == null) return g;
		var t = Type.GetType(r.t);
		return g.GetComponents<Component>().Where(x => x.GetType() == t).ElementAtOrDefault(r.i) ?? cur;
	}

	static object Value(object v, Type ft, Dictionary<string, GameObject> live, object cur)
	{
		if (v is Ref) return Resolve((Ref)v, live, cur);
		var rl = v as RefList;
		if (rl != null)
		{
			var items = rl.r.Select(r => Resolve(r, live, null)).ToArray();
			if (!ft.IsArray) { var list = (IList)Activator.CreateInstance(ft); foreach (var x in items) list.Add(x); return list; }
			var a = Array.CreateInstance(ft.GetElementType(), items.Length);
			for (int i = 0; i < items.Length; i++) a.SetValue(items[i], i);
			return a;
		}
		// Untyped slots give primitives back as long/double/string.
		if (v == null || ft.IsInstanceOfType(v)) return v;
		if (ft.IsEnum) return Enum.ToObject(ft, v);
		return Convert.ChangeType(v, ft);
	}

	static void Apply(Level lv, bool keep)
	{
		var live = Index().ToDictionary(kv => kv.Value, kv => kv.Key);
		var todo = new List<KeyValuePair<Component, Comp>>();
		foreach (var o in lv.o)
		{
			GameObject g, parent;
			if (!live.TryGetValue(o.p, out g) && (g = ById(o, live)) != null)
			{
				live[o.p] = g; // renamed since the level was built: found by its UniqueIdentifier
				g.name = Regex.Replace(o.p.Substring(o.p.LastIndexOf('/') + 1), "#\\d+$", "");
			}
			else if (g == null)
			{
				int s = o.p.LastIndexOf('/');
				live[o.p] = g = new GameObject(Regex.Replace(o.p.Substring(s + 1), "#\\d+$", ""));
				if (s >= 0 && live.TryGetValue(o.p.Substring(0, s), out parent)) g.transform.parent = parent.transform;
			}
			g.SetActive(o.a);
			g.transform.position = o.pos;
			g.transform.rotation = o.rot;
			g.transform.localScale = o.scl;
			var have = Comps(g).ToList();
			foreach (var cs in o.c)
			{
				var t = Type.GetType(cs.t);
				if (t == null) continue;
				var c = have.FirstOrDefault(x => x.GetType() == t) ?? g.AddComponent(t);
				have.Remove(c);
				todo.Add(new KeyValuePair<Component, Comp>(c, cs));
			}
			if (!keep) foreach (var x in have) UObject.Destroy(x);
		}
		foreach (var kv in todo)
			foreach (var f in Fields(kv.Key.GetType()))
			{
				object v;
				if (kv.Value.f.TryGetValue(f.Name, out v))
					try { f.SetValue(kv.Key, Value(v, f.FieldType, live, f.GetValue(kv.Key))); } catch (Exception) { }
			}
		foreach (var kv in todo) if (kv.Key != null) Engine.Call(kv.Key, "OnDeserialized");
	}

	static GameObject ById(Obj o, Dictionary<string, GameObject> live)
	{
		object id = null;
		var u = o.c.FirstOrDefault(c => c.t == Name(typeof(UniqueIdentifier)));
		if (u == null || !u.f.TryGetValue("_id", out id)) return null;
		return live.Values.FirstOrDefault(g => { var x = g.GetComponent<UniqueIdentifier>(); return x != null && x.Id == (string)id; });
	}

	// Leaves out members of UnityEngine.Object or delegate type, properties without setters and [DoNotSerialize];
	// the engine's structs (Vector3, Quaternion, Color...) keep only their fields.
	class Resolver : DefaultContractResolver
	{
		protected override JsonContract CreateContract(Type t)
		{
			var c = base.CreateContract(t);
			if (t.IsValueType) c.IsReference = false;
			return c;
		}
		protected override List<MemberInfo> GetSerializableMembers(Type t)
		{
			var m = base.GetSerializableMembers(t);
			return t.IsValueType && t.Namespace == "UnityEngine" ? m.Where(x => x is FieldInfo).ToList() : m;
		}
		protected override JsonProperty CreateProperty(MemberInfo m, MemberSerialization ms)
		{
			var p = base.CreateProperty(m, ms);
			var pi = m as PropertyInfo;
			if (typeof(UObject).IsAssignableFrom(p.PropertyType) || typeof(Delegate).IsAssignableFrom(p.PropertyType)
				|| (pi != null && !pi.CanWrite) || m.IsDefined(typeof(DoNotSerialize))) p.Ignored = true;
			return p;
		}
	}

	// A UnityEngine.Object or delegate in an untyped slot is stored as null.
	class NullConverter : JsonConverter
	{
		public override bool CanConvert(Type t) { return typeof(UObject).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t); }
		public override void WriteJson(JsonWriter w, object v, JsonSerializer s) { w.WriteNull(); }
		public override object ReadJson(JsonReader r, Type t, object existing, JsonSerializer s) { r.Skip(); return null; }
	}
}
