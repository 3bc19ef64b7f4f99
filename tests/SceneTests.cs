/*
 * Checks Level scenes: which fighter objects stay active for the chosen number and the level,
 * where the camera and fighters stand, when the sound handlers play, and where bord objects go.
 */
using UnityEngine;
using Xunit;

public class SceneTests : Play
{
	[Theory]
	[InlineData("Level1", 2, "player2", "enemy3")]
	[InlineData("Level6", 7, "player7", "enemy6")]
	[InlineData("Level8", 4, "player4", "enemy8")]
	public void ABoutTurnsOnTheChosenFighterAndThatLevelsOpponentOnly(string level, int chosen, string player, string enemy)
	{
		// newply is reset so the check at the end shows whether the level set it: Level1 leaves 0,
		// and the other levels set 1.
		PlayerPrefs.SetInt("newply", 0);
		Load(level, chosen);
		// All eight player and enemy numbers are tried, and only the expected pair may exist; for
		// example, Level1 with choice 2 keeps player2 and enemy3.
		for (int number = 1; number <= 8; number++)
		{
			Assert.Equal("player" + number == player, GameObject.Find("player" + number) != null);
			Assert.Equal("enemy" + number == enemy, GameObject.Find("enemy" + number) != null);
		}
		Assert.Equal(level == "Level1" ? 0 : 1, PlayerPrefs.GetInt("newply"));
	}

	[Fact]
	public void TheCameraPutsTheFightersOnTheirMarksAndPullsBackAsTheyPart()
	{
		Load("Level1");
		var player = GameObject.FindWithTag("player").transform;
		var enemy = GameObject.FindWithTag("enemy").transform;
		var view = GameObject.FindWithTag("MainCamera").transform;
		Assert.Equal(-3, player.position.x);
		Assert.Equal(3, enemy.position.x);
		Assert.Equal(0, GameObject.FindWithTag("middle").transform.position.x);
		Assert.Equal(-12, view.position.z);

		enemy.position = new Vector3(5, 0, 0);
		Screens.Step();
		// With the player still at -3 and the enemy at 5, the middle sits at (−3+5)/2 = 1.
		Assert.Equal(1, GameObject.FindWithTag("middle").transform.position.x);
		Assert.Equal(-12, view.position.z);
		enemy.position = new Vector3(7, 0, 0);
		Screens.Step();
		// A gap of 8 keeps the camera at -12; a gap of 10 pulls it back to -14.
		Assert.Equal(-14, view.position.z);
	}

	[Theory]
	[InlineData("punchsnd", "rekojumppunchdouble", "punchsound")]
	[InlineData("kicksnd", "rekocrouchrightkick", "kicksound")]
	[InlineData("beatsnd", "rekobeathigh", "beatsound")]
	[InlineData("deadsnd", "rekodieback", "deadsound")]
	[InlineData("kicksnd", "rekorightpunch", null)]
	public void EachSoundPlaysOnlyWhileOneOfItsClipsIsOn(string handler, string clip, string sound)
	{
		Load("Level1");
		var fighter = GameObject.FindWithTag("player");
		var played = fighter.audio.played;
		// Clearing the list leaves only this test's plays. The first send comes before the clip is
		// on, so the count check confirms it played nothing.
		played.Clear();
		fighter.SendMessage(handler);
		GameObject.FindWithTag("playeranim").animation[clip].enabled = true;
		fighter.SendMessage(handler);
		Assert.Equal(sound, played.Count == 0 ? null : played[0].name);
		Assert.True(played.Count <= 1);
	}

	[Fact]
	public void BordGoesToTheBottomCornerOfItsType()
	{
		// Engine.Load is called directly, so bord3 is added before the first Step runs all three
		// bords.
		Engine.Load("Level1");
		var other = new GameObject("bord3").AddComponent<bord>();
		other.type = 3;
		other.transform.position = new Vector3(1, 1, 1);
		Screens.Step();
		var left = GameObject.Find("bord1").transform.position;
		var right = GameObject.Find("bord2").transform.position;
		Assert.True(left.x < -7 && right.x > 7);
		Assert.True(left.y < 0 && right.y == left.y);
		Assert.Equal(-4, left.z, 3);
		// The type-3 bord keeps the position it was given.
		Assert.Equal(new Vector3(1, 1, 1), other.transform.position);
	}
}
