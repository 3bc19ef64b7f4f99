/*
 * Checks one fighter's behaviour frame by frame. Screens.Press sends a button's name straight to
 * the fighter's scripts, and Screens.Step runs one 0.02 s frame. The tests then read positions,
 * health, the clock text and the enabled clip.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FighterTests : Play
{
	/// <summary>
	/// The name of the first enabled clip, or null once every clip has run its one-second length.
	/// </summary>
	static string Clip(string anim)
	{
		return GameObject.FindWithTag(anim).animation.Cast<AnimationState>().Where(s => s.enabled).Select(s => s.name).FirstOrDefault();
	}

	[Fact]
	public void ThePlayerWaitsFiveSecondsThenWalksAndTheClockRunsDownToZero()
	{
		Load("Level1");
		var player = Find<move>("player");
		// A press at 4.9 s leaves the player at its start x of -3 and the clock at 60; after 5.1
		// s, the same press moves the player and the clock has begun to fall.
		Run(4.9f);
		Screens.Press("rightmove");
		Screens.Step();
		Assert.Equal(-3, player.transform.position.x);
		Assert.Equal(60, player.timeleft);
		Run(0.2f);
		Screens.Press("rightmove");
		Assert.True(player.transform.position.x > -3);
		Assert.True(player.timeleft < 60);
		// With 0.03 s left, two frames would reach -0.01, so the asserts show that the clock stops
		// at 0.
		player.timeleft = 0.03f;
		Run(0.04f);
		Assert.Equal(0, player.timeleft);
		Assert.Equal("0", GameObject.Find("clock").GetComponent<GUIText>().text);
	}

	[Fact]
	public void HealthFollowsDamageAndAtZeroThePlayerFallsOnceAndStopsActing()
	{
		Fight();
		var player = Find<move>("player");
		// Damage of 0.5 reads as health 50 after one frame, and damage of 1 reads as health 0.
		player.healthy = 0.5f;
		Screens.Step();
		Assert.Equal(50, player.health);
		player.healthy = 1;
		Run(0.2f);
		Assert.Equal(0, player.health);
		Assert.False(player.notdead || player.letsfight);
		Assert.StartsWith("rekodiepose", Clip("playeranim"));
		// AudioSource.played keeps every sound, so a single deadsound over ten frames shows that
		// the death ran once.
		Assert.Single(player.audio.played, sound => sound.name == "deadsound");
		float x = player.transform.position.x;
		Screens.Press("leftmove");
		Assert.Equal(x, player.transform.position.x);
	}

	[Fact]
	public void WalkingStopsTwoFromTheEnemyAndAtTheRightWall()
	{
		Fight();
		Find<rekoenemyscript2>("enemy").notdead = false;
		var player = GameObject.FindWithTag("player").transform;
		var enemy = GameObject.FindWithTag("enemy").transform;
		void Walk() { for (int frame = 0; frame < 20; frame++) { Screens.Press("rightmove"); Screens.Step(); } }
		// Starting 2.5 apart, twenty frames of walking end with a gap just under 2, and the same
		// holds when the player is in the air.
		player.position = new Vector3(0, 0, 0);
		enemy.position = new Vector3(2.5f, 0, 0);
		Walk();
		float distance = enemy.position.x - player.position.x;
		Assert.True(distance <= 2 && distance > 1.9f, distance.ToString());

		player.position = new Vector3(0, 10, 0);
		Walk();
		distance = enemy.position.x - player.position.x;
		Assert.True(player.position.y > 0 && distance <= 2 && distance > 1.9f, distance.ToString());

		// Contacts reports the right wall once x reaches 8, so the walk stops within one step past
		// it.
		player.position = new Vector3(7.8f, 0, 0);
		enemy.position = new Vector3(20, 0, 0);
		Walk();
		Assert.InRange(player.position.x, 8, 8.05f);
	}

	[Fact]
	public void AnAttackDoesNothingInTheFrameAfterAWalkOrWhileHit()
	{
		Fight();
		Find<rekoenemyscript2>("enemy").notdead = false;
		var player = Find<move>("player");
		// Press runs the button's handler at once, so the clip is read before any frame: a punch
		// in the frame right after a walk step is ignored, and one frame later it plays.
		Screens.Press("rightmove");
		Screens.Step();
		Screens.Press("rightpunch");
		Assert.Equal("rekowalkforward", Clip("playeranim"));
		Screens.Step();
		Screens.Press("rightpunch");
		Assert.Equal("rekorightpunch", Clip("playeranim"));

		player.beatlow();
		Screens.Step();
		Screens.Press("leftkick");
		Screens.Press("doublepunch");
		Assert.Equal("rekobeatlow", Clip("playeranim"));
	}

	[Fact]
	public void AJumpLeavesTheGroundAndLandsAgain()
	{
		Fight();
		var player = GameObject.FindWithTag("player").GetComponent<CharacterController>();
		Screens.Press("jumpmove");
		Assert.Equal("rekojump", Clip("playeranim"));
		Screens.Step();
		Assert.False(player.isGrounded);
		Run(4);
		Assert.True(player.isGrounded);
		Assert.Equal(0, player.transform.position.y);
	}

	[Fact]
	public void DuringABlockAHitAddsNoDamage()
	{
		Fight();
		var player = Find<move>("player");
		Screens.Press("block");
		Screens.Step();
		GameObject.FindWithTag("enemyanim").animation.Play("rekorightpunch");
		// The hit is sent straight to the player during the block, and the player's damage must
		// stay 0.
		player.gameObject.SendMessage("OnTriggerEnter", Find<Collider>("enemyhand"));
		Assert.True(player.blocking);
		Assert.Equal(0, player.healthy);
	}

	[Fact]
	public void TheEnemyWalksToThePlayerWhenFarActsWhenNearAndDies()
	{
		Fight();
		var enemy = Find<rekoenemyscript2>("enemy");
		Assert.True(enemy.transform.position.x < 3);
		Assert.Equal("rekowalkforward", Clip("enemyanim"));
		Run(1.5f);
		enemy.transform.position += Vector3.up * 10;
		float x = enemy.transform.position.x;
		Run(0.5f);
		Assert.InRange(enemy.transform.position.x, x - 0.1f, x + 0.15f);

		Load("Level1");
		enemy = Find<rekoenemyscript2>("enemy");
		// At x -1 the enemy stands 2 from the player at -3, within the 2.5 reach; the loop gives
		// it up to 250 more frames to start any clip.
		enemy.transform.position = new Vector3(-1, 0, 0);
		Run(5.1f);
		var clips = GameObject.FindWithTag("enemyanim").animation;
		for (int frame = 0; frame < 250 && !clips.isPlaying; frame++) Screens.Step();
		Assert.True(clips.isPlaying);

		enemy.healthy = 1;
		Screens.Step();
		Assert.Equal(0, enemy.health);
		Assert.False(enemy.notdead || enemy.letsfight);
		Assert.StartsWith("rekodiepose", Clip("enemyanim"));
	}
}
