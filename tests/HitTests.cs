/*
 * Checks that a fighter's contact in Level1 changes the other fighter's health and shows sparks.
 * Each test loads the level through Play.Load and starts a clip on the attacker's animation
 * object. It then sends the trigger or collision message straight to the hit object instead of
 * moving bodies, so the damage depends only on the limb and the clip that is playing.
 */
using UnityEngine;
using Xunit;

public class HitTests : Play
{
	/// <summary>
	/// The last two rows pair a limb with a clip that belongs to the other limb, or with idle, and
	/// expect zero damage.
	/// </summary>
	[Theory]
	[InlineData("playerhand", "rekorightpunch", 0.015f)]
	[InlineData("playerhand", "rekojumppunchdouble", 0.025f)]
	[InlineData("playerhand", "rekojumppunch", 0.02f)]
	[InlineData("playerleg", "rekocrouchleftkick", 0.015f)]
	[InlineData("playerleg", "rekodoublekick", 0.025f)]
	[InlineData("playerleg", "rekorightjumpkick", 0.02f)]
	[InlineData("playerhand", "rekoleftkick", 0f)]
	[InlineData("playerleg", "rekoidle", 0f)]
	public void APlayerLimbEnteringTheEnemyAddsThatAttacksDamage(string limb, string clip, float damage)
	{
		Load("Level1");
		var enemy = Find<rekoenemyscript2>("enemy");
		GameObject.FindWithTag("playeranim").animation.Play(clip);
		enemy.gameObject.SendMessage("OnTriggerEnter", Find<Collider>(limb));
		// healthy counts damage taken, so it must be zero after Load; for example, one playerhand
		// entry during rekorightpunch leaves 0.015.
		Assert.Equal(damage, enemy.healthy, 5);
	}

	[Fact]
	public void NoDamageWhileTheHitFighterBlocksOrIsDead()
	{
		Load("Level1");
		var enemy = Find<rekoenemyscript2>("enemy");
		GameObject.FindWithTag("playeranim").animation.Play("rekoleftpunch");
		enemy.blocking = true;
		enemy.gameObject.SendMessage("OnTriggerEnter", Find<Collider>("playerhand"));
		enemy.blocking = false;
		enemy.notdead = false;
		enemy.gameObject.SendMessage("OnTriggerEnter", Find<Collider>("playerhand"));
		// Both refused hits leave healthy at zero: the first because blocking is set, the second
		// because notdead is false.
		Assert.Equal(0, enemy.healthy);

		var player = Find<move>("player");
		GameObject.FindWithTag("enemyanim").animation.Play("rekodoublekick");
		player.blocking = true;
		player.gameObject.SendMessage("OnTriggerEnter", Find<Collider>("enemyleg"));
		Assert.Equal(0, player.healthy);
		player.blocking = false;
		player.gameObject.SendMessage("OnTriggerEnter", Find<Collider>("enemyleg"));
		// After blocking is cleared, the same enemyleg entry during rekodoublekick adds 0.025.
		Assert.Equal(0.025f, player.healthy, 5);
	}

	[Fact]
	public void AHitEmitsSparksAtTheContactPoint()
	{
		Load("Level1");
		var point = new Vector3(0, 1, 0);
		var enemy = GameObject.FindWithTag("enemy");
		var hand = GameObject.FindWithTag("playerhand");
		enemy.SendMessage("OnCollisionEnter", new Collision(GameObject.FindWithTag("playerleg"), point));
		var spark = enemy.GetComponent<rekoenemytriggerscript>().plyhit2;
		// The leg contact makes the plyhit2 system emit one particle at the contact point.
		Assert.Equal(1, spark.particleCount);
		Assert.Equal(point, spark.transform.position);

		hand.SendMessage("OnCollisionEnter", new Collision(GameObject.FindWithTag("enemychest"), point));
		// Single also proves the hand contact made exactly one spark clone.
		var copy = System.Linq.Enumerable.Single(Engine.Objects, o => o.name == "spark(Clone)");
		Assert.Equal(point, copy.transform.position);
		Assert.True(copy.activeInHierarchy);
	}
}
