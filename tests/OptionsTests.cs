/*
 * Drives the options drop-down through player commands and checks its open and closed sizes, the
 * sound toggle and its saved flag, restoring store purchases, and the leaderboard sign-in prompt.
 * Each test begins with World.Start or World.Clean. A restart with keepData: true reads back what
 * the earlier run saved.
 */
using UnityEngine;
using Xunit;

public class OptionsTests
{
	/// <summary>
	/// The icons the drop-down shows; each is expected at scale one once it is open.
	/// </summary>
	static readonly string[] Icons = { "sound", "restore", "rate", "leaderboards" };

	[Fact]
	public void OptionsOpensMutesTheMusicAndCloses()
	{
		World.Start();
		UISprite background = World.Find("dropdownbackground").GetComponent<UISprite>();
		AudioSource music = World.Data.audioManager.sourceMusic;
		Assert.True(music.isPlaying);

		Program.Tap("options");
		Host.RunFrame();
		// A second tap, one frame after the first, still leaves the drop-down open after the wait,
		// as the 460 height check requires.
		Program.Tap("options");
		World.Do("wait 0.5");
		Assert.Equal(460, background.height);
		foreach (string icon in Icons)
		{
			Assert.Equal(Vector3.one, World.Find(icon).transform.localScale);
		}

		World.Do("tap sound");
		Assert.False(music.isPlaying);
		Assert.True(World.Find("soundoff").activeSelf);
		Assert.False(World.Find("soundon").activeSelf);

		World.Do("tap options", "wait 0.5");
		Assert.Equal(60, background.height);
		Assert.Equal(Vector3.zero, World.Find("sound").transform.localScale);

		// This restart uses the same data folder, so the muted choice must have been saved: music
		// stays off and the off icon shows.
		World.Start(keepData: true);
		Assert.Equal(0, World.Data.IsAudioEnabled);
		Assert.False(World.Data.audioManager.sourceMusic.isPlaying);
		Assert.True(World.Find("soundoff").activeSelf);

		World.Do("tap options", "tap sound");
		Assert.True(World.Data.audioManager.sourceMusic.isPlaying);
		Assert.Equal(1, World.Data.IsAudioEnabled);
	}

	[Fact]
	public void TheDropDownOpensAgainAfterItWasHiddenWhileOpening()
	{
		World.Start();
		Program.Tap("options");
		Host.RunFrame();
		World.Do("tap shop", "tap back", "tap options");
		Assert.Equal(Vector3.one, World.Find("leaderboards").transform.localScale);
		World.Do("tap options");
		Assert.Equal(60, World.Find("dropdownbackground").GetComponent<UISprite>().height);
	}

	[Fact]
	public void RestoreGrantsWhatTheStoreListsAsPurchased()
	{
		World.Start();
		Assert.Equal(0, World.Data.HaveCharacter03);
		AndroidInAppPurchaseManager.MarkPurchased(AppEventHandler.Character03);

		World.Do("tap options", "tap restore");

		Assert.Equal(1, World.Data.HaveCharacter03);
		Assert.True(World.Printed("[message] Restore Succeeded"));
		World.Clean(keepData: true);
		Assert.Equal(1, World.Data.HaveCharacter03);
	}

	[Fact]
	public void LeaderboardsAskToSignInWhenSignedOut()
	{
		World.Clean();
		// Sign-in was declined on the earlier starts, so this start does not try it.
		World.Data.PlayerConnectionAttemps = 3;
		World.Launch();

		// Answering no must neither sign in nor open a leaderboard. Answering yes signs in and
		// opens the full list, and once signed in a tap goes straight to the single leaderboard
		// id.
		World.Do("tap options", "tap leaderboards", "no");
		Assert.True(World.Printed("[dialog] Leaderboard:"));
		Assert.False(World.Printed("[signin]"));
		Assert.False(World.Printed("[leaderboard]"));

		World.Do("tap leaderboards", "yes");
		Assert.True(World.Printed("[signin] connected"));
		Assert.True(World.Printed("[leaderboard] all:"));
		Assert.True(World.Data.GameCenterAuth);

		World.Do("tap leaderboards");
		Assert.True(World.Printed("[leaderboard] " + AppEventHandler.LeaderboardId));
	}
}
