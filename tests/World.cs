using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a clean world and an empty data folder, and runs the game through the
/// player's scenes, as the player joins them.
/// </summary>
public static class World
{
	static readonly Dictionary<FieldInfo, object> bridgeEvents = new Dictionary<FieldInfo, object>();

	static World()
	{
		// The Bridge's static events keep the handlers of earlier runs; each test starts with the
		// empty ones the class begins with.
		foreach (FieldInfo field in typeof(AlleTro.Bridge).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (typeof(Delegate).IsAssignableFrom(field.FieldType))
			{
				bridgeEvents[field] = field.GetValue(null);
			}
		}
	}

	/// <summary>
	/// A clean world; with keepData the saved data of the last test's folder stays, as on a later
	/// start of the app.
	/// </summary>
	public static void Clean(bool keepData = false)
	{
		Host.Reset();
		if (!keepData)
		{
			string path = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(path);
			Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", path);
		}
		NotificationCenter.defaultCenter = new NotificationCenter();
		typeof(GameDataSingleton).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		foreach (KeyValuePair<FieldInfo, object> pair in bridgeEvents)
		{
			pair.Key.SetValue(null, pair.Value);
		}
	}

	/// <summary>
	/// Starts the app as the player does and lets the main menu come up.
	/// </summary>
	public static void Start(bool keepData = false)
	{
		Clean(keepData);
		Launch();
	}

	/// <summary>
	/// Starts the app on the world as a test has set it up after Clean.
	/// </summary>
	public static void Launch()
	{
		Scenes.Register();
		Host.LoadFirstScene(Scenes.First);
		Host.RunSeconds(2f);
	}

	/// <summary>
	/// The first live object of that name, active or not.
	/// </summary>
	public static GameObject Find(string name)
	{
		foreach (GameObject go in Host.AllObjects())
		{
			if (go.name == name)
			{
				return go;
			}
		}
		return null;
	}

	/// <summary>
	/// The first live component of that type, on an active object or not.
	/// </summary>
	public static T Component<T>() where T : Component
	{
		foreach (GameObject go in Host.AllObjects())
		{
			T component = go.GetComponent<T>();
			if (component != null)
			{
				return component;
			}
		}
		return null;
	}

	/// <summary>
	/// Runs player commands, one a string, as typed.
	/// </summary>
	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Run(command);
		}
	}

	public static bool Printed(string text)
	{
		return Host.Output.Exists(line => line.Contains(text));
	}

	public static GameDataSingleton Data
	{
		get { return GameDataSingleton.GetInstance; }
	}
}
