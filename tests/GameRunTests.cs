/*
 * Plays the game through World.Do scripts of taps, holds and waits, then checks labels, saved data
 * and the objects Host lists. A held run must end on the score view with its figures saved. Each
 * side wall must restart from a normal piece and then a link piece. Points must come on a fixed
 * interval counted from the first touch. Each death must count one game, and a coin must count
 * once.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameRunTests
{
	[Fact]
	public void AHeldRunDiesAndTheScoreViewShowsTheSavedFigures()
	{
		World.Start();
		World.Do("tap play", "hold 3", "wait 2", "look");

		Assert.Contains("[look] view score", Host.Output);
		Assert.Equal(1, World.Data.LastScore);
		Assert.Equal(1, World.Data.LastGameCoins);
		Assert.True(World.Printed("label last: \"1\"") && World.Printed("label totalcoins: \"(0) + 1\""));
		World.Clean(keepData: true);
		Assert.Equal(1, World.Data.BestScore);
		Assert.Equal(1, World.Data.TotalCoins);
		Assert.Equal(1, World.Data.TotalGamesPlayed);
	}

	[Fact]
	public void AfterADeathEachSideWallIsBuiltAgainFromANormalPiece()
	{
		World.Start();
		World.Do("tap play", "hold 3");
		foreach (LateralBackGroungGenerator wall in Host.AllObjects().Select(go => go.GetComponent<LateralBackGroungGenerator>()).Where(g => g != null))
		{
			Assert.Equal(LateralPieceType.PieceType.normal, wall.usedModules[0].GetComponent<LateralPieceType>().pieceType);
			Assert.Equal(LateralPieceType.PieceType.link, wall.usedModules[1].GetComponent<LateralPieceType>().pieceType);
		}
	}

	[Fact]
	public void WithAnIntervalOfThreeAPointComesEachThreeSecondsFromTheFirstTouch()
	{
		World.Start();
		Object.FindObjectOfType<ProjectChapas_GPLogic>().timeBetweenAddPoints = 3;
		// With an interval of 3, holding 0.2 s and waiting 2.5 s brings the run to about 2.7 s,
		// which is short of the first point.
		World.Do("tap play", "hold 0.2", "wait 2.5");
		Assert.Equal("0", Label("score"));
		// A touch just after a point neither restarts the clock nor adds a point.
		World.Do("hold 1");
		Assert.Equal("1", Label("score"));
		// Three more seconds bring the run past the second interval at 6 s.
		World.Do("wait 3");
		Assert.Equal("2", Label("score"));
	}

	[Fact]
	public void TheDeadTriggerFiresOncePerDeathUntilTheNextTouch()
	{
		World.Start();
		World.Do("tap play", "hold 1.5");
		Assert.Equal(1, World.Data.TotalGamesPlayed);

		Transform character = World.Data.Character;
		// The distance filter picks an active enemy away from the dead character. Putting the
		// character on it must not count another game before the next touch.
		Transform enemy = Host.AllObjects().First(go => go.activeInHierarchy && go.tag == "Enemy" && (go.transform.position - character.position).magnitude > 2).transform;
		character.position = enemy.position;
		Host.RunSeconds(0.1f);
		Assert.Equal(1, World.Data.TotalGamesPlayed);

		World.Do("wait 2", "tap replay", "hold 3");
		Assert.Equal(2, World.Data.TotalGamesPlayed);
	}

	[Fact]
	public void ACoinIsPickedOnlyOnce()
	{
		World.Start();
		World.Do("tap play", "hold 0.8");
		Assert.Equal("1", Label("coins"));
		Coin coin = Host.AllObjects().Select(go => go.GetComponent<Coin>()).First(c => c != null && c.gameObject.activeInHierarchy && !c.GetComponent<SpriteRenderer>().enabled);
		Assert.True(coin.bubblePS.isPlaying);
		Assert.True(GameObject.Find("Audio: coin") != null);

		Transform character = World.Data.Character;
		// The character is first placed 2 units below the coin, then moved onto it, so it enters
		// the coin's trigger a second time. The coin count must stay at 1.
		character.position = coin.transform.position + new Vector3(0, -2, 0);
		Host.RunFrame();
		character.position = coin.transform.position;
		Host.RunFrame();
		Host.RunFrame();
		Assert.Equal("1", Label("coins"));
	}

	static string Label(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}
}
