/*
 * Drives the shop through player commands: carousel focus by drag, buying with coins, selecting,
 * buying with money, and the unlock-all button. Saved reads the PlayerPrefs JSON in the folder
 * named by PERSISTENT_DATA_PATH, so a test checks what the next start would load and not the
 * in-memory data. StartOwning launches on a clean folder with one product marked bought.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

public class ShopTests
{
	// The value last written to the PlayerPrefs file, as the next start reads it.
	static int Saved(string key)
	{
		string file = Path.Combine(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH"), "playerprefs.json");
		// Reads under the ints object. GetProperty throws if the key was never written, so a
		// missing save fails the test.
		return JsonDocument.Parse(File.ReadAllText(file)).RootElement.GetProperty("ints").GetProperty(key).GetInt32();
	}

	// Starts the app with the store listing that product as bought on this account.
	static void StartOwning(string sku)
	{
		World.Clean();
		AndroidInAppPurchaseManager.MarkPurchased(sku);
		World.Launch();
	}

	[Fact]
	public void BuyingAFocusedCharacterWithCoinsThenSelectingItPlaysTheNextGameWithIt()
	{
		World.Start();
		World.Data.TotalCoins = 50;
		World.Do("tap shop", "look");
		ShopView shop = World.Component<ShopView>();
		Assert.True(World.Printed("[look]   label totalcoins: \"50\""));
		Assert.Equal(0, World.Data.FocusedCharacter);
		Assert.True(shop.selectedCharButton.gameObject.activeSelf);
		Assert.False(shop.selectCharButton.gameObject.activeSelf);

		// A drag of -2 moves the focus from character 0 to character 2. Its black sprite marks it
		// as locked, and its price shows 20 coins.
		World.Do("drag -2", "look");
		Assert.Equal(2, World.Data.FocusedCharacter);
		Assert.True(shop.charactersBlackSprite[2].enabled);
		Assert.True(World.Printed("[look]   label coinprice: \"20\""));
		Assert.True(World.Printed("[look]   label moneyprice: \"BUY\""));

		// Paying the 20-coin price out of 50 leaves 30. The ownership flag and the coin count must
		// both already be on disk.
		World.Do("tap buycoins");
		Assert.Equal(1, World.Data.HaveCharacter02);
		Assert.Equal(30, World.Data.TotalCoins);
		Assert.False(shop.charactersBlackSprite[2].enabled);
		Assert.Contains(Host.AllObjects(), go => go.name == "Audio: unlock");
		Assert.Equal(1, Saved("HaveCharacter02"));
		Assert.Equal(30, Saved("TotalCoins"));

		World.Do("tap select");
		Assert.Equal(2, World.Data.SelectedCharacter);
		Assert.True(shop.selectedCharButton.gameObject.activeSelf);

		// The played character must be the selected one, active, the only active Player-tagged
		// object, and have a y above -1000.
		World.Do("escape", "tap play", "hold 3");
		Transform player = World.Data.Character;
		Assert.StartsWith("Character02", player.name);
		Assert.True(player.gameObject.activeInHierarchy);
		Assert.Equal(1, Host.AllObjects().Count(go => go.CompareTag("Player") && go.activeInHierarchy));
		Assert.True(player.position.y > -1000);
	}

	[Fact]
	public void ShortOfCoinsTheCharacterStaysLockedAndItsCoinButtonDoesNothing()
	{
		World.Start();
		World.Data.TotalCoins = 9;
		// Nine coins are too few for character 1, so the coin button is disabled, the tap is
		// logged as disabled, and nothing is spent.
		World.Do("tap shop", "drag -1", "tap buycoins");

		Assert.True(World.Printed("[tap] buycoins: disabled"));
		Assert.False(World.Component<ShopView>().coinPurchaseButton.enabled);
		Assert.Equal(0, World.Data.HaveCharacter01);
		Assert.Equal(9, World.Data.TotalCoins);
		Assert.True(World.Component<ShopView>().charactersBlackSprite[1].enabled);
	}

	[Fact]
	public void AMoneyPurchaseAnsweredUnpaidShowsPurchaseFailedAndUnlocksNothing()
	{
		World.Start();
		World.Do("tap shop", "drag -1", "tap buymoney");

		Assert.True(World.Printed("[message] Purchase Failed"));
		Assert.Equal(0, World.Data.HaveCharacter01);
		Assert.True(World.Component<ShopView>().charactersBlackSprite[1].enabled);
		Assert.True(World.Component<ShopView>().moneyPurchaseButton.gameObject.activeSelf);
	}

	[Fact]
	public void TheUnlockAllButtonFollowsOwnership()
	{
		World.Start();
		World.Data.TotalCoins = 1000;
		// Setting characters 1 to 10 as owned by property name through reflection leaves only
		// character 11 locked. Buying it with coins must then disable unlock all.
		for (int i = 1; i <= 10; i++)
		{
			typeof(GameDataSingleton).GetProperty("HaveCharacter" + i.ToString("00")).SetValue(World.Data, 1);
		}
		World.Do("tap shop");
		UIButton unlockAll = World.Component<ShopView>().unlockAllButton;
		Assert.True(unlockAll.enabled);
		World.Do("drag -11", "tap buycoins");
		Assert.Equal(1, World.Data.HaveCharacter11);
		Assert.False(unlockAll.enabled);

		// Owning the unlock-all product on a clean start grants every character and disables the
		// button.
		StartOwning(AppEventHandler.UnlockAll);
		World.Do("tap shop");
		Assert.Equal(1, World.Data.AllCharsUnlocked);
		Assert.Equal(1, World.Data.HaveCharacter07);
		Assert.False(World.Component<ShopView>().unlockAllButton.enabled);
	}
}
