// Stand-in for Unity's engine (UnityEngine): Input, as the host sets it (one finger at the screen centre, keys).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
		public int tapCount;
	}

	public static class Input
	{
		internal static bool touchHeld;
		static bool wasHeld;
		static int count;
		static TouchPhase phase;
		internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		// Began on the first frame of a touch, Stationary while held, Ended on the frame of release.
		internal static void BeginFrame()
		{
			if (touchHeld) { phase = wasHeld ? TouchPhase.Stationary : TouchPhase.Began; count = 1; }
			else if (wasHeld) { phase = TouchPhase.Ended; count = 1; }
			else count = 0;
			wasHeld = touchHeld;
			keysUp.Clear();
			keysUp.UnionWith(pendingKeys);
			pendingKeys.Clear();
		}

		internal static void Clear()
		{
			touchHeld = wasHeld = false;
			count = 0;
			pendingKeys.Clear();
			keysUp.Clear();
		}

		public static int touchCount { get { return count; } }

		public static Touch GetTouch(int index)
		{
			if (index < 0 || index >= count) throw new ArgumentException("Index out of bounds.");
			return new Touch { fingerId = 0, phase = phase, tapCount = 1, position = new Vector2(Screen.width / 2f, Screen.height / 2f) };
		}

		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
	}
}
