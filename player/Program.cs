// The host's part: loads the first scene and turns typed commands (a script file or stdin, one a
// line) into frames, touches, key presses and clicks, as Unity's player and the phone would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	const float Settle = 0.5f;

	public static int Main(string[] args)
	{
		Scenes.Register();
		Host.LoadFirstScene(Scenes.First);
		TextReader input = (args.Length > 0) ? new StreamReader(args[0]) : Console.In;
		string line;
		while (!Host.Quit && (line = input.ReadLine()) != null)
		{
			Run(line.Trim());
		}
		if (!Host.Quit)
		{
			Application.Quit();
		}
		return 0;
	}

	/// <summary>
	/// Runs one command line. Every command but wait and hold is followed by about half a second of
	/// frames, so device answers arrive.
	/// </summary>
	public static void Run(string line)
	{
		if (line.Length == 0 || line.StartsWith("#"))
		{
			return;
		}
		string[] parts = line.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = (parts.Length > 1) ? parts[1].Trim() : "";
		float number;
		bool hasNumber = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		switch (parts[0])
		{
			case "wait":
				if (!hasNumber) break;
				Host.RunSeconds(number);
				return;
			case "hold":
				if (!hasNumber) break;
				Host.SetTouch(true);
				Host.RunSeconds(number);
				Host.SetTouch(false);
				Host.RunFrame();
				return;
			case "tap":
				if (arg.Length == 0) break;
				Tap(arg);
				Host.RunSeconds(Settle);
				return;
			case "escape":
				Host.PressKey(KeyCode.Escape);
				Host.RunFrame();
				Host.RunSeconds(Settle);
				return;
			case "drag":
				if (!hasNumber) break;
				Drag(number);
				Host.RunSeconds(Settle);
				return;
			case "yes":
			case "no":
				if (AndroidDialog.Open == null) Host.Print("[" + parts[0] + "] no dialog open");
				else AndroidDialog.Answer(parts[0] == "yes");
				Host.RunSeconds(Settle);
				return;
			case "ok":
				if (AndroidMessage.Open == null) Host.Print("[ok] no message open");
				else AndroidMessage.Close();
				Host.RunSeconds(Settle);
				return;
			case "look":
				Look();
				return;
			case "quit":
				Application.Quit();
				return;
		}
		Host.Print("usage: wait S | hold S | tap NAME | escape | drag X | yes | no | ok | look | quit");
	}

	/// <summary>
	/// Clicks the active object of that name, preferring one that carries a button.
	/// </summary>
	public static void Tap(string name)
	{
		GameObject target = null;
		foreach (GameObject go in Host.AllObjects())
		{
			if (go.name == name && go.activeInHierarchy && (target == null || go.GetComponent<UIButton>() != null))
			{
				target = go;
			}
		}
		if (target == null)
		{
			Host.Print("[tap] " + name + ": no such button");
		}
		else if (!UICamera.Click(target))
		{
			Host.Print("[tap] " + name + ": disabled");
		}
	}

	/// <summary>
	/// Moves the shop carousel x world units, as an NGUI drag moves the scroll view with its content;
	/// like NGUI's restrict-within-panel it springs back so an end character stays at the centre.
	/// </summary>
	public static void Drag(float x)
	{
		ShopCharacter row = UnityEngine.Object.FindObjectOfType<ShopCharacter>();
		if (row == null || row.transform.childCount == 0 || row.GetComponentInParent<UIScrollView>() == null)
		{
			Host.Print("[drag] no carousel on screen");
			return;
		}
		Transform scroll = row.GetComponentInParent<UIScrollView>().transform;
		scroll.position += new Vector3(x, 0, 0);
		float centre = Camera.main.transform.position.x;
		float first = row.transform.GetChild(0).position.x;
		float last = row.transform.GetChild(row.transform.childCount - 1).position.x;
		if (first > centre)
		{
			scroll.position += new Vector3(centre - first, 0, 0);
		}
		else if (last < centre)
		{
			scroll.position += new Vector3(centre - last, 0, 0);
		}
	}

	/// <summary>
	/// Prints every active view with its active labels and buttons, then any open dialog or message.
	/// </summary>
	public static void Look()
	{
		foreach (GameObject go in Host.AllObjects())
		{
			View view = go.GetComponent<View>();
			if (view == null || !go.activeInHierarchy)
			{
				continue;
			}
			Host.Print("[look] view " + view.viewName);
			List<string> buttons = new List<string>();
			Walk(go.transform, buttons);
			if (buttons.Count > 0)
			{
				Host.Print("[look]   buttons: " + string.Join(", ", buttons.ToArray()));
			}
		}
		if (AndroidDialog.Open != null)
		{
			AndroidDialog d = AndroidDialog.Open;
			Host.Print("[look] dialog " + d.title + ": " + d.message + " (" + d.yes + " / " + d.no + ")");
		}
		if (AndroidMessage.Open != null)
		{
			Host.Print("[look] message " + AndroidMessage.Open.title + ": " + AndroidMessage.Open.message);
		}
	}

	static void Walk(Transform tr, List<string> buttons)
	{
		for (int i = 0; i < tr.childCount; i++)
		{
			Transform child = tr.GetChild(i);
			// A child scaled to nothing is not seen, as an option icon of the closed drop-down.
			if (!child.gameObject.activeSelf || child.localScale.x == 0f)
			{
				continue;
			}
			UILabel label = child.GetComponent<UILabel>();
			if (label != null && label.enabled)
			{
				Host.Print("[look]   label " + child.name + ": \"" + label.text + "\"");
			}
			UIButton button = child.GetComponent<UIButton>();
			if (button != null)
			{
				buttons.Add(button.enabled ? child.name : child.name + " (disabled)");
			}
			Walk(child, buttons);
		}
	}
}
