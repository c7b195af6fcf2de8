/*
 * Checks the app start and the main menu: the fade, the bobbing demo character, the services
 * connected during start, the views shown, sharing, the quit dialog and view switching. Views
 * lists the viewName of every active object that carries a View component.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TheAppStartsIntoTheMainMenuOverTheBobbingDemo()
	{
		World.Clean();
		Scenes.Register();
		Host.LoadFirstScene("Start");
		Host.RunSeconds(0.2f);
		UIPanel fade = Object.FindObjectOfType<FadeInOut>().GetComponent<UIPanel>();
		// At 0.2 s in, the fade must be partway, neither fully opaque nor clear.
		Assert.InRange(fade.alpha, 0.01f, 0.99f);
		Host.RunSeconds(1.8f);
		Transform character = World.Data.Character;
		// Over forty steps of 0.1 s, the character's height must vary by more than 0.3 while
		// staying between -3.5 and -1.5.
		float lowest = character.position.y, highest = lowest;
		for (int i = 0; i < 40; i++)
		{
			Host.RunSeconds(0.1f);
			lowest = Mathf.Min(lowest, character.position.y);
			highest = Mathf.Max(highest, character.position.y);
		}
		World.Do("look");

		Assert.True(World.Printed("[immersive] on") && World.Printed("[signin] connected"));
		Assert.True(AndroidInAppPurchaseManager.instance.IsInventoryLoaded);
		Assert.True(HZIncentivizedAd.isAvailable("free-coins") && HZInterstitialAd.isAvailable("score-menu"));
		Assert.True(World.Data.audioManager.sourceMusic.isPlaying);
		Assert.Equal(0f, fade.alpha);
		Assert.True(highest - lowest > 0.3f && highest < -1.5f && lowest > -3.5f);
		Assert.Equal(new[] { "mainmenu", "dropdown", "crosspromo" }, Views());
		Assert.True(World.Printed("label title: \"" + AppEventHandler.gameName + "\"") && World.Printed("buttons: play, shop, share"));

		// Muting, saving and restarting on the same folder must keep the music off from the start.
		World.Data.IsAudioEnabled = 0;
		World.Data.SaveData();
		World.Start(keepData: true);
		Assert.False(World.Data.audioManager.sourceMusic.isPlaying);
	}

	[Fact]
	public void TheMainMenuSharesAndAsksBeforeQuittingWhichSaves()
	{
		World.Start();
		string[] messages = Object.FindObjectOfType<MainMenuView>().mediaMessage;

		World.Do("tap share", "escape");
		Assert.Contains(Host.Output, line => messages.Any(m => line == "[share] " + m));
		Assert.True(World.Printed("[dialog] Quit: Are you sure you want to quit app? (Yes / No)"));

		// Declining to quit leaves the app running on the main menu. TotalCoins is set just before
		// confirming, so the reload below proves that quitting saved it.
		World.Do("no", "wait 1");
		Assert.False(Host.Quit);
		Assert.Contains("mainmenu", Views());

		World.Data.TotalCoins = 7;
		World.Do("escape", "yes");
		Assert.True(Host.Quit);
		World.Clean(keepData: true);
		Assert.Equal(7, World.Data.TotalCoins);
	}

	[Fact]
	public void ViewsSwitchAndComeBackButtonsBounceAndTheCarouselResets()
	{
		World.Start();
		World.Do("tap shop");
		Assert.Equal(new[] { "shop", "background_shop" }, Views());
		Transform carousel = Object.FindObjectOfType<GUIScrollView>().transform;
		Vector3 start = carousel.localPosition;
		World.Do("drag -3");
		Assert.NotEqual(start, carousel.localPosition);

		World.Do("tap back");
		Assert.Equal(new[] { "mainmenu", "dropdown", "crosspromo" }, Views());
		World.Do("tap shop");
		Assert.Equal(start, carousel.localPosition);
		World.Do("tap back");

		// The share button grows past 1.1 scale within 0.1 s of a tap and is back to 1 by 0.3 s.
		Transform share = GameObject.Find("share").transform;
		Program.Tap("share");
		Host.RunSeconds(0.1f);
		Assert.True(share.localScale.x > 1.1f);
		Host.RunSeconds(0.2f);
		Assert.Equal(1f, share.localScale.x);
	}

	static string[] Views()
	{
		return Host.AllObjects().Where(go => go.activeInHierarchy && go.GetComponent<View>() != null)
			.Select(go => go.GetComponent<View>().viewName.ToString()).ToArray();
	}
}
