using System;
using AlleTro;
using UnityEngine;
using Xunit;

public class StoreAndServicesTests
{
	static bool refunded;

	// Saves the given data in a fresh folder, marks the store's purchases, starts the app on that
	// data and lets the store load; returns the data as saved afterwards.
	static GameDataSingleton StoreLoad(Action<GameDataSingleton> saved, params string[] purchased)
	{
		World.Clean();
		saved(World.Data);
		World.Data.SaveData();
		World.Clean(keepData: true);
		foreach (string sku in purchased)
		{
			AndroidInAppPurchaseManager.MarkPurchased(sku);
		}
		World.Launch();
		Assert.True(Bridge.IsStoreLoaded);
		refunded = World.Printed("refund del character");
		World.Clean(keepData: true);
		return World.Data;
	}

	static void Transaction(int response, string sku)
	{
		AndroidInAppPurchaseManager.instance.dispatch("on_product_purchased", new BillingResult(response, "", new GooglePurchaseTemplate(sku)));
		Host.RunFrame();
	}

	// The message the last store answer opened (null for none), closed for the next one.
	static string Shown()
	{
		string shown = AndroidMessage.Open == null ? null : AndroidMessage.Open.message;
		AndroidMessage.Close();
		return shown;
	}

	[Fact]
	public void TheStoreLoadGrantsWhatTheStoreListsAndTakesBackWhatItDoesNot()
	{
		// A character's own product is granted; one the store does not list is taken back unless
		// it was bought with coins; remove ads is granted.
		GameDataSingleton data = StoreLoad(d => {
			d.HaveCharacter02 = 1;
			d.HaveCharacter03 = 1;
			d.Char03InGamePurchased = 1;
		}, AppEventHandler.Character01, AppEventHandler.RemoveAds);
		Assert.Equal(new[] { 1, 0, 1, 0 }, new[] { data.HaveCharacter01, data.HaveCharacter02, data.HaveCharacter03, data.HaveCharacter04 });
		Assert.Equal(1, data.AreAdsRemoved);

		// Unlock all grants every character and keeps the ones held without their own product.
		data = StoreLoad(d => d.HaveCharacter02 = 1, AppEventHandler.UnlockAll);
		Assert.False(refunded);
		Assert.Equal(1, data.AllCharsUnlocked);
		Assert.Equal(1, data.HaveCharacter02);
		Assert.Equal(1, data.HaveCharacter11);

		// With nothing listed, unlock all and remove ads are taken back.
		data = StoreLoad(d => {
			d.AllCharsUnlocked = 1;
			d.HaveCharacter01 = d.HaveCharacter02 = d.HaveCharacter03 = d.HaveCharacter04 = d.HaveCharacter05 = d.HaveCharacter06 = 1;
			d.HaveCharacter07 = d.HaveCharacter08 = d.HaveCharacter09 = d.HaveCharacter10 = d.HaveCharacter11 = 1;
			d.AreAdsRemoved = 1;
		});
		Assert.Equal(0, data.AllCharsUnlocked);
		Assert.Equal(0, data.HaveCharacter07);
		Assert.Equal(0, data.AreAdsRemoved);
	}

	[Fact]
	public void ASuccessfulTransactionGrantsItsProduct()
	{
		World.Start();
		World.Do("tap shop");

		Transaction(BillingResult.OK, AppEventHandler.Character05);
		Assert.Equal(1, World.Data.HaveCharacter05);
		Assert.Equal(0, World.Data.HaveCharacter06);

		Transaction(BillingResult.OK, AppEventHandler.RemoveAds);
		Assert.Equal(1, World.Data.AreAdsRemoved);

		Transaction(BillingResult.OK, AppEventHandler.UnlockAll);
		Assert.Equal(1, World.Data.AllCharsUnlocked);
		Assert.Equal(1, World.Data.HaveCharacter11);
		World.Do("look");
		Assert.True(World.Printed("buttons: unlockall (disabled), removeads (disabled), back"));
		Assert.Null(Shown());
	}

	[Fact]
	public void AFailedTransactionShowsTheMessageOfItsErrorCode()
	{
		World.Start();
		string failed = "An error occurred while handling your purchase. Please try again later.";

		Transaction(3, AppEventHandler.RemoveAds);
		Assert.Equal("In App Purchases are not enabled on this device.", Shown());
		Transaction(7, AppEventHandler.RemoveAds);
		Assert.StartsWith("There is a purchase of this product in progress.", Shown());
		foreach (int code in new[] { 4, 5, 6, 8 })
		{
			Transaction(code, AppEventHandler.RemoveAds);
			Assert.Equal(failed, Shown());
		}
		Transaction(1, AppEventHandler.RemoveAds);
		Transaction(-1005, AppEventHandler.RemoveAds);
		Assert.Null(Shown());
		Assert.Equal(0, World.Data.AreAdsRemoved);

		// A consume of a product not owned fails with code 8.
		Bridge.Consume(AppEventHandler.UnlockAll);
		Host.RunFrame();
		Assert.Equal(failed, Shown());
	}

	[Fact]
	public void AnAchievementEarnedSignedOutReachesTheServiceAtTheNextSignIn()
	{
		World.Start();
		Assert.True(World.Data.GameCenterAuth);
		// The player signs out, as the plug-in reports it.
		GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
		GooglePlayConnection.instance.dispatch("player_disconnected");
		Assert.False(World.Data.GameCenterAuth);

		// Six coins picked in one game earn the first achievement.
		World.Do("tap play");
		for (int i = 0; i < 6; i++)
		{
			NotificationCenter.defaultCenter.postNotification(new Notification(NotificationTypes.oncoinpicked));
		}
		World.Do("hold 3", "wait 6", "look");
		Assert.True(World.Printed("[look] view score"));
		Assert.False(World.Printed("[achievement]"));

		World.Start(keepData: true);
		Assert.True(World.Printed("[achievement] " + AppEventHandler.Achievements[0]));
		Assert.False(World.Printed("[achievement] " + AppEventHandler.Achievements[1]));
	}

	[Fact]
	public void TheLoadedScoreKeepsTheHigherBest()
	{
		// Loaded higher: saved locally, not reported.
		World.Start();
		GooglePlayManager.instance.scores[AppEventHandler.LeaderboardId] = 150;
		World.Data.BestScore = 120;
		Bridge.loadCurrentPlayerScore(AppEventHandler.LeaderboardId);
		World.Do("wait 0.5");
		Assert.False(World.Printed("[score]"));
		World.Clean(keepData: true);
		Assert.Equal(150, World.Data.BestScore);

		// Local higher: reported.
		World.Start();
		GooglePlayManager.instance.scores[AppEventHandler.LeaderboardId] = 90;
		World.Data.BestScore = 120;
		Bridge.loadCurrentPlayerScore(AppEventHandler.LeaderboardId);
		World.Do("wait 0.5");
		Assert.Equal(120, GooglePlayManager.instance.scores[AppEventHandler.LeaderboardId]);
		Assert.True(World.Printed("[score] " + AppEventHandler.LeaderboardId + ": 120"));
	}
}
