// Stand-in for the Heyzap ads SDK: HeyzapAds (start, flags, test suite).
using UnityEngine;

public class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public const int FLAG_DISABLE_AUTOMATIC_FETCHING = 1;

	public const string DEFAULT_TAG = "default";

	// The SDK has nothing to set up here: ads are fetched only when asked.
	public static void start(string publisherId, int options)
	{
	}

	public static void showMediationTestSuite()
	{
		Host.Print("[ad] mediation test suite");
	}
}
