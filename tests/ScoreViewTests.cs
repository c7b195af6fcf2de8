/*
 * Plays short games through player commands and checks the score view afterwards: the best, last
 * and coin labels, the free-coins counter and grant, the rewarded video, and how often the
 * interstitial appears. Shown matches one label line of the look output.
 */
using UnityEngine;
using Xunit;

public class ScoreViewTests
{
	// One game from the main menu or the score view: play (or replay), a short hold into the first
	// enemy, then the wait for the score view.
	static void Game()
	{
		// No ScoreView exists while only the main menu is up, so the first game taps play and
		// later ones tap replay.
		World.Do(Object.FindObjectOfType<ScoreView>() == null ? "tap play" : "tap replay", "hold 3", "wait 4");
	}

	static bool Shown(string label, string text)
	{
		return World.Printed("[look]   label " + label + ": \"" + text + "\"");
	}

	[Fact]
	public void AfterAGameTheScoreViewShowsBestLastAndCoinsEarlierPlusThisRun()
	{
		World.Start();
		World.Data.BestScore = 7;
		World.Data.TotalCoins = 5;

		Game();
		World.Do("look");

		Assert.True(World.Printed("[look] view score"));
		Assert.True(Shown("best", "7"));
		Assert.True(Shown("last", World.Data.LastScore.ToString()));
		Assert.True(World.Data.LastGameCoins > 0);
		// The label shows the coins held before the game in brackets, plus this game's coins; with
		// three coins picked it reads (5) + 3.
		Assert.True(Shown("totalcoins", "(5) + " + World.Data.LastGameCoins));
	}

	[Fact]
	public void FreeCoinsCountGamesThenTheGrantAddsTheCoinsResetsTheCounterAndSaves()
	{
		World.Start();
		Game();
		Game();
		World.Do("look");
		Assert.True(Shown("freecoinsgames", "2/3"));
		Assert.True(World.Printed("buttons: video, replay"));

		Game();
		// Clearing the output makes the missing freecoinsgames label depend on this look alone and
		// not on the earlier 2/3 line.
		Host.Output.Clear();
		World.Do("look");
		Assert.False(World.Printed("label freecoinsgames"));
		Assert.True(World.Printed("buttons: freecoins, video"));

		int coins = World.Data.TotalCoins;
		World.Do("tap freecoins");
		Assert.Equal(coins + 25, World.Data.TotalCoins);
		Assert.Contains(Host.AllObjects(), go => go.name == "Audio: grantcoins");
		Assert.Equal(0, World.Data.GamesPlayedAfterFreeCoins);
		Assert.Equal(0, World.Data.CanRecieveFreeCoins);

		World.Clean(keepData: true);
		Assert.Equal(coins + 25, World.Data.TotalCoins);
		Assert.Equal(0, World.Data.CanRecieveFreeCoins);
	}

	[Fact]
	public void TheRewardedVideoPaysOnceAndWaitsForMoreGamesAndNoneReadyShowsTheMessage()
	{
		World.Start();
		Game();
		Game();
		int coins = World.Data.TotalCoins;
		UIButton video = World.Component<ScoreView>().incentVideoButton;
		Assert.True(video.enabled);

		// A double tap: the first shows the one ready ad, the second finds none ready.
		Program.Tap("video");
		Program.Tap("video");
		// Frames run until the ad reports it was shown. Audio is paused during the ad and resumes
		// within half a second, by which time the reward has been paid exactly once.
		while (!World.Printed("[ad] incentivized shown"))
		{
			Host.RunFrame();
		}
		Assert.True(AudioListener.pause);
		Host.RunSeconds(0.5f);

		Assert.False(AudioListener.pause);
		Assert.Equal(coins + 20, World.Data.TotalCoins);
		Assert.True(World.Printed("[message] No videos available"));
		Assert.False(video.enabled);

		World.Do("ok");
		Game();
		Assert.False(video.enabled);
		Game();
		Assert.True(video.enabled);
	}

	[Fact]
	public void TheInterstitialShowsOnEveryNthGameButNotWithAdsRemoved()
	{
		World.Start();
		// With gamesBetweenAds at 2, the interstitial comes on the second game. Setting
		// AreAdsRemoved keeps the count of shown lines at one through two more games.
		World.Component<ScoreView>().gamesBetweenAds = 2;

		Game();
		Assert.False(World.Printed("[ad] interstitial shown"));
		Game();
		Assert.Single(Host.Output, line => line.Contains("[ad] interstitial shown"));

		World.Data.AreAdsRemoved = 1;
		Game();
		Game();
		Assert.Single(Host.Output, line => line.Contains("[ad] interstitial shown"));
	}
}
