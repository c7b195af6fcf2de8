/*
 * Shows a native Android message with one Ok button through AndroidMessage and passes its
 * completion on to OnComplete.
 */
using UnityEngine;
using Parse;

namespace AlleTro
{
	public class Message
	{
		/// <summary>
		/// The empty default delegate lets OnComplete be invoked when nothing has subscribed.
		/// </summary>
		public System.Action OnComplete = delegate {};

		public Message()
		{
		
		}

		public static Message Create(string title, string content)
		{
			Message message = new Message();

			AndroidMessage aMessage = AndroidMessage.Create(title,
				content, "Ok");

			aMessage.OnComplete += message.OnMessageComplete;

			return message;
		}

		public void OnMessageComplete()
		{
			OnComplete();
		}
	}
}
