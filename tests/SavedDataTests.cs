/*
 * Checks the saved game data. A first run on an empty folder owns character zero with audio on,
 * and values written with SaveData read back unchanged once World.Clean(keepData: true) drops the
 * in-memory instance.
 */
using UnityEngine;
using Xunit;

public class SavedDataTests
{
	[Fact]
	public void AFirstRunOwnsCharacterZeroWithAudioOn()
	{
		World.Clean();

		Assert.Equal(1, World.Data.HaveCharacter00);
		Assert.Equal(0, World.Data.HaveCharacter01);
		Assert.Equal(1, World.Data.IsAudioEnabled);
	}

	[Fact]
	public void SavedValuesReadBackOnAFreshLoad()
	{
		World.Clean();
		World.Data.BestScore = 42;
		World.Data.TotalCoins = 17;
		World.Data.HaveCharacter05 = 1;
		World.Data.Char05InGamePurchased = 1;
		World.Data.Achievement03 = true;
		World.Data.IsAudioEnabled = 0;
		World.Data.UrlIcon01CrossPromotion = "https://example.com/b";
		// A value wider than an int, so the long must round-trip whole.
		World.Data.TimeCrossPromotion = 1234567890123L;
		World.Data.SaveData();

		World.Clean(keepData: true);

		Assert.Equal(42, World.Data.BestScore);
		Assert.Equal(17, World.Data.TotalCoins);
		Assert.Equal(1, World.Data.HaveCharacter05);
		Assert.Equal(1, World.Data.Char05InGamePurchased);
		Assert.True(World.Data.Achievement03);
		Assert.Equal(0, World.Data.IsAudioEnabled);
		Assert.Equal("https://example.com/b", World.Data.UrlIcon01CrossPromotion);
		Assert.Equal(1234567890123L, World.Data.TimeCrossPromotion);
	}
}
