// Stand-in for the Android Native plug-in: GooglePlayConnection, Google Play sign-in. Signs in on the next frame.
using UnityEngine;
using UnionAssets.FLE;

public enum GPConnectionState
{
	STATE_UNCONFIGURED,
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED
}

public class GooglePlayConnection : EventDispatcher
{
	private static GooglePlayConnection _instance;

	public static GPConnectionState state = GPConnectionState.STATE_UNCONFIGURED;

	static GooglePlayConnection()
	{
		Host.Resetting += () => {
			_instance = null;
			state = GPConnectionState.STATE_UNCONFIGURED;
		};
	}

	public static GooglePlayConnection instance {
		get {
			if(_instance == null) {
				_instance = new GooglePlayConnection();
			}
			return _instance;
		}
	}

	public void connect()
	{
		if(state == GPConnectionState.STATE_CONNECTING || state == GPConnectionState.STATE_CONNECTED) {
			return;
		}
		state = GPConnectionState.STATE_CONNECTING;
		// Here sign-in always succeeds on the next frame; real Google Play sign-in can fail or be
		// cancelled.
		Host.NextFrame(() => {
			state = GPConnectionState.STATE_CONNECTED;
			Host.Print("[signin] connected");
			dispatch("player_connected");
		});
	}
}
