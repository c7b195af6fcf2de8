// Stand-in for the Heyzap ads SDK: the ad kinds (HZInterstitialAd, HZVideoAd, HZIncentivizedAd). An ad is ready
// from the frame after its fetch; showing prints it and calls the display listener on the following frames.
using System;
using System.Collections.Generic;
using UnityEngine;

internal class HZAdKind
{
	private string name;
	private bool rewarded;
	private HashSet<string> ready = new HashSet<string>();
	public Action<string, string> listener;

	public HZAdKind(string name, bool rewarded)
	{
		this.name = name;
		this.rewarded = rewarded;
		Host.Resetting += () => {
			ready.Clear();
			listener = null;
		};
	}

	/// <summary>
	/// Here every fetch succeeds on the next frame; a real fetch can fail when no ad is filled.
	/// </summary>
	public void fetch(string tag)
	{
		tag = tag ?? HeyzapAds.DEFAULT_TAG;
		Host.NextFrame(() => ready.Add(tag));
	}

	public bool isAvailable(string tag)
	{
		return ready.Contains(tag ?? HeyzapAds.DEFAULT_TAG);
	}

	public void show(string tag)
	{
		tag = tag ?? HeyzapAds.DEFAULT_TAG;
		if(!ready.Remove(tag)) {
			Host.NextFrame(() => Call("failed", tag));
			return;
		}
		Host.NextFrame(() => {
			Host.Print("[ad] " + name + " shown (" + tag + ")");
			Call("show", tag);
			Host.NextFrame(() => {
				// Here every shown rewarded ad completes; a real incentivized ad reports
				// incomplete when the viewer skips it.
				if(rewarded) {
					Call("incentivized_result_complete", tag);
				}
				Call("hide", tag);
			});
		});
	}

	private void Call(string state, string tag)
	{
		if(listener != null) {
			listener(state, tag);
		}
	}
}

public class HZInterstitialAd
{
	internal static HZAdKind kind = new HZAdKind("interstitial", false);

	public static void fetch(string tag = null) { kind.fetch(tag); }
	public static bool isAvailable(string tag = null) { return kind.isAvailable(tag); }
	public static void show(string tag = null) { kind.show(tag); }
	public static void setDisplayListener(Action<string, string> listener) { kind.listener = listener; }
}

public class HZVideoAd
{
	internal static HZAdKind kind = new HZAdKind("video", false);

	public static void fetch(string tag = null) { kind.fetch(tag); }
	public static void show(string tag = null) { kind.show(tag); }
	public static void setDisplayListener(Action<string, string> listener) { kind.listener = listener; }
}

public class HZIncentivizedAd
{
	internal static HZAdKind kind = new HZAdKind("incentivized", true);

	public static void fetch(string tag = null) { kind.fetch(tag); }
	public static bool isAvailable(string tag = null) { return kind.isAvailable(tag); }
	public static void show(string tag = null) { kind.show(tag); }
	public static void setDisplayListener(Action<string, string> listener) { kind.listener = listener; }
}
