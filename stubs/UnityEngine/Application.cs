// Stand-in for Unity's engine (UnityEngine): Application (an Android phone) and Debug.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>PERSISTENT_DATA_PATH, else "persistent-data" under the current directory; created when needed.</summary>
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Directory.GetCurrentDirectory(), "persistent-data");
				Directory.CreateDirectory(p);
				return p;
			}
		}

		public static int targetFrameRate { get; set; } = -1;

		public static void OpenURL(string url) { Host.Print("[url] " + url); }

		/// <summary>The level loads at the start of the next frame.</summary>
		public static void LoadLevel(string name) { World.pendingLevel = name; }

		public static void Quit() { World.Quit(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0) { }
	}
}
