/*
 * Escape opens a quit dialog that quits the app on Yes; ShareMedia shares a randomly chosen
 * mediaMessage entry.
 */
using System;
using UnityEngine;
using AlleTro;

public class MainMenuView : View 
{	
	public string mediaCaption;
    public string[] mediaMessage;

	
	private void Update()
	{
		if (Input.GetKeyUp (KeyCode.Escape))
		{
			Dialog activedDialog = Dialog.Create("Quit", "Are you sure you want to quit app?", "Yes", "No");
			activedDialog.OnComplete += OnQuitDialogComplete;
		}
	}
	
	private void OnQuitDialogComplete(bool result)
    {
        if (result == true) {
            Application.Quit();
        }
    }
    
	public void ShareMedia()
    {
		// The integer Random.Range excludes its maximum, so every index is valid, but the array
		// must not be empty.
		int index = UnityEngine.Random.Range(0, mediaMessage.Length);
		Bridge.startShareIntent(string.Empty, mediaMessage[index]);
	}
}
