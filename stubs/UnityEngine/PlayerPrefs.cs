// Stand-in for the Unity engine: PlayerPrefs kept in a JSON file (FilePath, set by the player),
// loaded lazily and written on every change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string path = "playerprefs.json";
		static Dictionary<string, object> d;
		public static string FilePath { get { return path; } set { path = value; d = null; } }

		static Dictionary<string, object> D
		{
			get
			{
				return d ?? (d = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path),
					new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }) ?? new Dictionary<string, object>() : new Dictionary<string, object>());
			}
		}
		/// <summary>
		/// Writes the file on every change; Unity writes only on Save or application quit.
		/// </summary>
		static void Set(string key, object value) { D[key] = value; File.WriteAllText(path, JsonConvert.SerializeObject(d, Formatting.Indented)); }

		public static void SetInt(string key, int value) { Set(key, (long)value); }
		public static int GetInt(string key, int defaultValue = 0) { return D.TryGetValue(key, out var v) && v is long l ? (int)l : defaultValue; }
		public static void SetString(string key, string value) { Set(key, value); }
		public static string GetString(string key, string defaultValue = "") { return D.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return D.ContainsKey(key); }
	}
}
