// Stand-in for the Android Native plug-in: AndroidDialog, a yes / no dialog. Printed; the host answers it.
using System;
using UnityEngine;

public enum AndroidDialogResult
{
	POSITIVE,
	NEGATIVE,
}

public class AndroidDialog
{
	// The dialog on screen, or null. The host answers it with Answer.
	public static AndroidDialog Open;

	public string title;
	public string message;
	public string yes;
	public string no;

	public Action<AndroidDialogResult> OnComplete = delegate {};

	static AndroidDialog()
	{
		Host.Resetting += () => Open = null;
	}

	public static AndroidDialog Create(string title, string message, string yes, string no)
	{
		AndroidDialog dialog = new AndroidDialog();
		dialog.title = title;
		dialog.message = message;
		dialog.yes = yes;
		dialog.no = no;
		Open = dialog;
		Host.Print("[dialog] " + title + ": " + message + " (" + yes + " / " + no + ")");
		return dialog;
	}

	public static void Answer(bool yes)
	{
		AndroidDialog dialog = Open;
		if(dialog == null) {
			return;
		}
		Open = null;
		dialog.OnComplete(yes ? AndroidDialogResult.POSITIVE : AndroidDialogResult.NEGATIVE);
	}
}
