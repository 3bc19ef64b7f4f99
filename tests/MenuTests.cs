/*
 * Checks the menu screens. It counts ad requests in AdBuddizBinding.adsAsked, times the quit after
 * Escape, checks which fighters the PlyOpen_count setting unlocks, and checks that Escape leads
 * back to mainmenu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MainMenuAsksForAnAdOpensTheSelectionAndQuitsTwoSecondsAfterEscape()
	{
		Load("mainmenu");
		Assert.Equal(1, AdBuddizBinding.adsAsked);
		Engine.PressKey(KeyCode.Escape);
		Screens.Step();
		// After 1.98 seconds of frames the game has not quit; the next step passes two seconds,
		// then it quits and asks for a second ad.
		Run(1.98f);
		Assert.False(Application.hasQuit);
		Assert.Equal(1, AdBuddizBinding.adsAsked);
		Screens.Step();
		Assert.True(Application.hasQuit);
		Assert.Equal(2, AdBuddizBinding.adsAsked);

		// Press only reports that the button was found; the level changes on the following Step.
		Assert.True(Screens.Press("ChooseMenu"));
		Screens.Step();
		Assert.Equal("selectplayer", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, "")]
	[InlineData(1, "Jacky")]
	[InlineData(2, "Jacky Soilder")]
	[InlineData(3, "Jacky Soilder Demon")]
	public void SelectionShowsTheFightersThatTheCountOpens(int count, string open)
	{
		PlayerPrefs.SetInt("PlyOpen_count", count);
		Load("selectplayer");
		var shown = new[] { "Jacky", "Soilder", "Demon" }.Where(name => GameObject.Find(name) != null);
		var locked = new[] { "Jacky", "Soilder", "Demon" }.Where(name => GameObject.Find(name + "Closed") != null);
		Assert.Equal(open, string.Join(" ", shown));
		// Each fighter shows exactly once, either open or as its Closed object.
		Assert.Equal(3, shown.Count() + locked.Count());
		// These two buttons can be pressed at any count, including zero.
		Assert.True(Screens.Press("BlackShadow") && Screens.Press("Xamia"));
	}

	[Fact]
	public void AFighterButtonStoresItsNumberAndLoadsTheFirstLevel()
	{
		PlayerPrefs.SetInt("PlyOpen_count", 3);
		Load("selectplayer", 0);
		Assert.True(Screens.Press("Soilder"));
		// The Soilder button stores 7, replacing the 0 that Load passed.
		Assert.Equal(7, PlayerPrefs.GetInt("chsply"));
		Screens.Step();
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("selectplayer")]
	[InlineData("Level3")]
	public void EscapeGoesBackToTheMainMenu(string screen)
	{
		Load(screen);
		Engine.PressKey(KeyCode.Escape);
		Screens.Step();
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}
}
