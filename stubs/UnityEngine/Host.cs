// Stand-in for Unity's engine (UnityEngine): the host's entry points (what Unity's player and the phone do),
// used by the player and the tests, and Time. Holds no game logic.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Every printed line, in order (Debug.Log and the stand-ins' tagged lines).</summary>
		public static List<string> Output = new List<string>();

		/// <summary>Raised at the end of Reset, so stand-ins with static state clear it.</summary>
		public static event Action Resetting;

		/// <summary>Application.Quit was called (after OnApplicationQuit went to every behaviour).</summary>
		public static bool Quit { get { return World.quit; } }

		public static void RegisterScene(string name, Action build) { World.scenes[name] = build; }

		/// <summary>Runs the builder now as a scene load: no message while it runs, then Awake/OnEnable in creation order.</summary>
		public static void LoadFirstScene(string name) { World.LoadScene(name); }

		public static void RunFrame() { World.RunFrame(); }

		/// <summary>Frames until that much game time has passed; stops early once Quit was called.</summary>
		public static void RunSeconds(float seconds)
		{
			long end = World.ticks + (long)Math.Round(seconds * World.TicksPerSecond);
			while (World.ticks < end && !World.quit) World.RunFrame();
		}

		/// <summary>Finger down or up at the screen centre, seen from the next frame.</summary>
		public static void SetTouch(bool down) { Input.touchHeld = down; }

		/// <summary>GetKeyUp(key) is true during the next frame only.</summary>
		public static void PressKey(KeyCode key) { Input.pendingKeys.Add(key); }

		/// <summary>Runs the action at the start of the next frame (device stand-ins answer through this).</summary>
		public static void NextFrame(Action action) { World.nextFrame.Add(action); }

		public static void Print(string line)
		{
			Console.Out.WriteLine(line);
			Output.Add(line);
		}

		/// <summary>Marks an object (and its children) as a prefab template: no messages, never updated or found, kept across loads.</summary>
		public static void MakeTemplate(GameObject go)
		{
			go.template = true;
			foreach (Transform child in go.transform) MakeTemplate(child.gameObject);
		}

		/// <summary>Every live (not destroyed) scene object in creation order; templates are left out.</summary>
		public static IEnumerable<GameObject> AllObjects() { return World.objects.Where(g => !g.template).ToArray(); }

		/// <summary>Wipes the whole world (no messages); registered scenes are kept.</summary>
		public static void Reset()
		{
			World.Reset();
			Input.Clear();
			Random.Reseed();
			PlayerPrefs.Drop();
			Output.Clear();
			Time.timeScale = 1;
			AudioListener.volume = 1;
			AudioListener.pause = false;
			Application.targetFrameRate = -1;
			Resetting?.Invoke();
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; } = 1f / 60f;
		public static float time { get { return (float)World.Now; } }
		public static float timeSinceLevelLoad { get { return (float)(World.ticks - World.levelTicks) / World.TicksPerSecond; } }
		/// <summary>Stored only: the game never changes it.</summary>
		public static float timeScale { get; set; } = 1;
	}
}
