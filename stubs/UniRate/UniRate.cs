// Stand-in for the UniRate plug-in: opening the store's rating page. Shows nothing; it prints a tagged line.
using UnityEngine;

public class UniRate
{
	private static readonly UniRate instance = new UniRate();

	public static UniRate Instance { get { return instance; } }

	/// <summary>
	/// The phone is taken as online, so the store's rating page for the app opens.
	/// </summary>
	public void RateIfNetworkAvailable()
	{
		Host.Print("[rate] Rate this app: store rating page opened");
	}
}
