// Stand-in for the Android Native plug-in: AndroidSocialGate, the share sheet and the mail app. Printed.
using UnityEngine;

public class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, string subject)
	{
		Host.Print("[share] " + Join(caption, subject, message));
	}

	public static void SendMail(string caption, string message, string subject, string recipients, Texture2D texture)
	{
		Host.Print("[mail] to " + recipients + ": " + Join(caption, subject, message));
	}

	// The non-empty parts, as the phone would show them one after the other.
	private static string Join(params string[] parts)
	{
		return string.Join(" | ", System.Array.FindAll(parts, p => !string.IsNullOrEmpty(p)));
	}
}
