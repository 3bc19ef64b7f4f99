/*
 * Plays bouts to their end through Screens.Step and checks what a knockout or the clock leads to:
 * when a banner shows, that one ad is asked, which screen loads next, and the saved unlock count.
 * Setting the loser's healthy to 1 forces a knockout, and time then runs in fixed frames.
 */
using UnityEngine;
using Xunit;

public class BoutTests : Play
{
	[Theory]
	[InlineData("Level1", "Level2")]
	[InlineData("Level2", "Level3")]
	[InlineData("Level3", "Level4")]
	[InlineData("Level4", "Level5")]
	[InlineData("Level5", "Level6")]
	[InlineData("Level6", "Level7")]
	[InlineData("Level7", "Level8")]
	public void AKnockoutOfTheEnemyShowsTheWinBannerThenAnAdThenTheNextLevel(string level, string next)
	{
		Fight(level);
		Find<rekoenemyscript2>("enemy").healthy = 1;
		Screens.Step();
		// With the usual 0.02 s step, the win banner shows between 2.9 s and 3.1 s after the
		// knockout frame.
		Run(2.9f);
		Assert.Null(GameObject.Find("youwinbanner"));
		Run(0.2f);
		Assert.NotNull(GameObject.Find("youwinbanner"));
		// At 6.9 s no ad has been asked yet; the slow frame carries time past 7 s, and the ad and
		// the level change both happen in it.
		Run(3.8f);
		Assert.Equal(0, AdBuddizBinding.adsAsked);
		SlowFrame();
		Assert.Equal(1, AdBuddizBinding.adsAsked);
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void AKnockoutOfThePlayerShowsTheLoseBannerAndLoadsTheMenu()
	{
		Fight();
		Find<move>("player").healthy = 1;
		Run(3.2f);
		Assert.NotNull(GameObject.Find("youlosebanner"));
		Run(3.7f);
		SlowFrame();
		Assert.Equal(1, AdBuddizBinding.adsAsked);
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void AtTimeOutEqualHealthEndsNothingAndTheLowerHealthLoses()
	{
		Fight();
		Find<rekoenemyscript2>("enemy").notdead = false;
		var player = Find<move>("player");
		// The clock runs out in the first frame, but with equal health nothing ends within 8 s;
		// once the player's health is lower, the menu loads.
		player.timeleft = 0.01f;
		Run(8);
		Assert.Equal("Level1", Application.loadedLevelName);
		player.healthy = 0.1f;
		Run(7.2f);
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, 2)]
	[InlineData(3, 3)]
	public void Level8sWinRaisesTheUnlockCountUpToThreeAndReturnsToTheMenu(int count, int raised)
	{
		PlayerPrefs.SetInt("PlyOpen_count", count);
		Fight("Level8");
		Find<rekoenemyscript2>("enemy").healthy = 1;
		Run(6.9f);
		SlowFrame();
		Assert.Equal(1, AdBuddizBinding.adsAsked);
		Assert.Equal(raised, PlayerPrefs.GetInt("PlyOpen_count"));
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	/// <summary>One slow frame, as when the phone stalls: 0.3 s pass at once, and every result
	/// coroutine that is due by then resumes in it.</summary>
	static void SlowFrame()
	{
		float usual = Time.deltaTime;
		Time.deltaTime = 0.3f;
		Screens.Step();
		Time.deltaTime = usual;
	}
}
