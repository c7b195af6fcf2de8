/*
 * Drives whole starts through World and checks the cross-promotion tile and saved data. A start
 * must show a promoted icon, store the three expected links and report one of them when tapped. A
 * later start reuses saved links until the saved fetch time is moved a day back. Values written by
 * ResetData must survive a save and restart.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class CrossPromotionTests
{
	static readonly string[] Shown = { "https://example.com/game-a", "https://example.com/game-b", "https://example.com/game-c" };

	[Fact]
	public void TheTileShowsAShownGameAndOpensItsUrl()
	{
		World.Start();
		Assert.NotNull(World.Find("promo").GetComponent<UITexture>().mainTexture);
		Assert.True(World.Find("promobackground").GetComponent<UITexture>().enabled);
		Assert.Equal(Shown, new[] { World.Data.UrlIcon00CrossPromotion, World.Data.UrlIcon01CrossPromotion, World.Data.UrlIcon02CrossPromotion });
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "iconBot.png")));

		World.Do("tap promo");

		// Opened links are printed after the prefix "[url] ", which is six characters long, so
		// Substring(6) leaves just the link.
		Assert.Contains(Host.Output, line => line.StartsWith("[url] ") && Array.IndexOf(Shown, line.Substring(6)) >= 0);
		Assert.False(World.Printed("game-d"));
	}

	[Fact]
	public void ASecondStartUsesTheCacheUntilItsTimeRunsOut()
	{
		World.Start();
		long fetched = World.Data.TimeCrossPromotion;
		// Overwriting all three saved links lets the next start show whether it read them back or
		// fetched again.
		World.Data.UrlIcon00CrossPromotion = World.Data.UrlIcon01CrossPromotion = World.Data.UrlIcon02CrossPromotion = "https://example.com/saved";
		World.Data.SaveData();

		World.Start(keepData: true);
		Assert.Equal(fetched, World.Data.TimeCrossPromotion);
		Assert.NotNull(World.Find("promo").GetComponent<UITexture>().mainTexture);
		World.Do("tap promo");
		Assert.True(World.Printed("[url] https://example.com/saved"));

		// With the fetch time 25 hours back, the next start fetches again: the time grows and the
		// first link returns to Shown[0].
		World.Data.TimeCrossPromotion = DateTime.UtcNow.AddHours(-25).Ticks;
		World.Data.SaveData();
		World.Start(keepData: true);
		Assert.True(World.Data.TimeCrossPromotion > fetched);
		Assert.Equal(Shown[0], World.Data.UrlIcon00CrossPromotion);
	}

	[Fact]
	public void AResetThenASaveKeepsTheFreshValues()
	{
		World.Clean();
		World.Data.BestScore = 50;
		World.Data.TotalCoins = 30;
		World.Data.HaveCharacter02 = 1;
		World.Data.IsAudioEnabled = 0;
		World.Data.UrlIcon00CrossPromotion = "https://example.com/saved";
		World.Data.SaveData();

		World.Data.ResetData();
		Assert.Equal(0, World.Data.TotalCoins);
		World.Data.SaveData();
		World.Clean(keepData: true);

		// The restart reads what ResetData wrote: zero progress, the first character owned and
		// audio on. The promotion link set before the reset is kept.
		Assert.Equal(0, World.Data.BestScore);
		Assert.Equal(0, World.Data.TotalCoins);
		Assert.Equal(0, World.Data.HaveCharacter02);
		Assert.Equal(1, World.Data.HaveCharacter00);
		Assert.Equal(1, World.Data.IsAudioEnabled);
		Assert.Equal("https://example.com/saved", World.Data.UrlIcon00CrossPromotion);
	}
}
