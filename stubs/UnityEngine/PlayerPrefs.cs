// Stand-in for Unity's engine (UnityEngine): PlayerPrefs, kept in one JSON file in Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Data
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Data data;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		// Read at first use.
		static Data D
		{
			get
			{
				if (data == null)
					data = File.Exists(FilePath) ? JsonSerializer.Deserialize<Data>(File.ReadAllText(FilePath)) : new Data();
				return data;
			}
		}

		internal static void Drop() { data = null; }

		public static bool HasKey(string key) { return D.ints.ContainsKey(key) || D.floats.ContainsKey(key) || D.strings.ContainsKey(key); }

		/// <summary>
		/// Private here, while Unity's PlayerPrefs.DeleteKey is public.
		/// </summary>
		static void DeleteKey(string key) { D.ints.Remove(key); D.floats.Remove(key); D.strings.Remove(key); }

		public static void SetInt(string key, int value) { DeleteKey(key); D.ints[key] = value; }
		public static void SetFloat(string key, float value) { DeleteKey(key); D.floats[key] = value; }
		public static void SetString(string key, string value) { DeleteKey(key); D.strings[key] = value; }

		public static int GetInt(string key, int defaultValue = 0) { return D.ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return D.floats.TryGetValue(key, out float v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return D.strings.TryGetValue(key, out string v) ? v : defaultValue; }

		/// <summary>
		/// Changes reach the file only through Save here; Unity also writes them to disk when the
		/// application quits.
		/// </summary>
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(D, new JsonSerializerOptions { WriteIndented = true })); }
	}
}
