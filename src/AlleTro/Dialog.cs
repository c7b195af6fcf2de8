/*
 * Shows a native Android yes/no dialog through AndroidDialog and reports the button choice as a
 * bool through OnComplete.
 */
using UnityEngine;
using Parse;

namespace AlleTro
{
	public class Dialog
	{
		public System.Action<bool> OnComplete = delegate {};

		public Dialog()
		{
			
		}

		public static Dialog Create(string title, string message, string yes, string no)
		{
			Dialog dialog = new Dialog();

			AndroidDialog aDialog = AndroidDialog.Create(title,
				message, yes, no);

			aDialog.OnComplete += dialog.OnDialogComplete;

			return dialog;
		}

		public void OnDialogComplete(AndroidDialogResult result)
		{
			// Every result other than POSITIVE reports false.
			if (result == AndroidDialogResult.POSITIVE)
			{
				OnComplete( true );
			}
			else
			{
				OnComplete( false );
			}
		}
	}
}
