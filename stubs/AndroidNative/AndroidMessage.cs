// Stand-in for the Android Native plug-in: AndroidMessage, a message with one button. Printed; the host closes it.
using System;
using UnityEngine;

public class AndroidMessage
{
	// The message on screen, or null. The host closes it with Close.
	public static AndroidMessage Open;

	public string title;
	public string message;
	public string ok;

	public Action OnComplete = delegate {};

	static AndroidMessage()
	{
		Host.Resetting += () => Open = null;
	}

	public static AndroidMessage Create(string title, string message)
	{
		return Create(title, message, "Ok");
	}

	public static AndroidMessage Create(string title, string message, string ok)
	{
		AndroidMessage msg = new AndroidMessage();
		msg.title = title;
		msg.message = message;
		msg.ok = ok;
		Open = msg;
		Host.Print("[message] " + title + ": " + message + " (" + ok + ")");
		return msg;
	}

	public static void Close()
	{
		AndroidMessage msg = Open;
		if(msg == null) {
			return;
		}
		Open = null;
		msg.OnComplete();
	}
}
