/*
 * Checks the fighting. Combat buttons set flags on the player's animator, and the player's
 * animation events Enemyhit and EnemyKickhit damage whatever the player was last touched by
 * through "hit A B". Enemies walk up and punch until the player dies and the level fails, and the
 * car knocks enemies and civilians about. Because damage lands on the touched object, each "hit"
 * command has to come before the event that deals the blow.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : SceneTest
{
	public CombatTests() : base("SmallCity (Touch)") { }

	/// <summary>
	/// The player's animator is looked up again on every use, so after a restart it comes from the
	/// new scene.
	/// </summary>
	static Animator PlayerAnimator => Get<Animator>("Player");

	[Fact]
	public void MoveButtonsSetThePlayersAnimator()
	{
		Run("Combat Punch", "Combat Kick", "Combat Haduken", "wait 0.1");
		Assert.True(PlayerAnimator.GetBool("Punch"));
		Assert.True(PlayerAnimator.GetBool("Kick"));
		Assert.True(PlayerAnimator.GetBool("Haduken"));
	}

	[Fact]
	public void TwoHitsOnATouchedEnemyKillItAndItIsGoneFourSecondsLater()
	{
		// The scene starts with two enemies. Killing one lowers the count to one, and removing its
		// body later must not lower it again.
		Assert.Equal(2, Get<LevelHandler>("LevelHandler").enemiesCount);
		Run("hit Player Enemy1", "Player Enemyhit");
		Assert.True(Obj("PunchEffect(Clone)").activeInHierarchy);
		// Each blow takes 50 of the enemy's 100 health, so one punch and then one kick bring it to
		// exactly 0.
		Assert.Equal(50, Get<Health>("Enemy1").CurrentHealth);
		Assert.True(Get<Animator>("Enemy1").GetBool("TakingPunch"));
		Run("Player EnemyKickhit");
		Assert.True(Obj("KickEffect(Clone)").activeInHierarchy);
		Assert.Equal(0, Get<Health>("Enemy1").CurrentHealth);
		Assert.Equal(1, Get<LevelHandler>("LevelHandler").enemiesCount);
		Assert.True(Get<Animator>("Enemy1").GetBool("Dead"));
		// The dead enemy is removed between 3.9 and 4.1 seconds after it dies, and the punch
		// effect is already gone by 3.9.
		Run("wait 3.9");
		Assert.NotNull(Obj("Enemy1"));
		Assert.Null(Obj("PunchEffect(Clone)"));
		Run("wait 0.2");
		Assert.Null(Obj("Enemy1"));
		Assert.Equal(1, Get<LevelHandler>("LevelHandler").enemiesCount);
	}

	[Fact]
	public void AHitLandsOnATouchedCivilianButNotOnAnythingElse()
	{
		// The car is touched but is neither an enemy nor a civilian, so neither event may spawn
		// its effect.
		Run("hit Player Car", "Player Enemyhit", "Player EnemyKickhit");
		Assert.Null(Obj("PunchEffect(Clone)"));
		Assert.Null(Obj("KickEffect(Clone)"));
		Run("hit Player Civilian", "Player Enemyhit");
		Assert.Equal(50, Get<Health>("Civilian").CurrentHealth);
		// Enemy1 keeps its full 100, so the blow reached only the touched civilian.
		Assert.Equal(100, Get<Health>("Enemy1").CurrentHealth);
	}

	[Fact]
	public void HadukensEventSpawnsTheBlast()
	{
		Run("Player HadukenInstan");
		Assert.True(Obj("HadukenBlast(Clone)").activeInHierarchy);
	}

	[Fact]
	public void FlyingSwapsTheBodyAndButtonsAndFlyingDownUndoesThem()
	{
		Run("Combat Flying");
		Assert.False(Obj("Body").activeSelf);
		Assert.True(Obj("FlySit").activeSelf && Obj("FlyAnt").activeSelf && Obj("FlyDownButton").activeSelf);
		Assert.False(Obj("FlyButton").activeSelf);
		Assert.True(Get<Animator>("FlySit").GetBool("sit"));
		Assert.False(Get<Rigidbody>("Player").useGravity);
		Run("Combat FlyingDown");
		Assert.True(Obj("Body").activeSelf && Obj("FlyButton").activeSelf);
		Assert.False(Obj("FlySit").activeSelf || Obj("FlyAnt").activeSelf || Obj("FlyDownButton").activeSelf);
		Assert.True(Get<Rigidbody>("Player").useGravity);
		Assert.True(PlayerAnimator.GetBool("FlyingDown"));
	}

	[Fact]
	public void EnemiesWalkAndPunchUntilThePlayerDiesAndTheLevelFails()
	{
		Run("wait 0.1");
		// After 0.1 seconds Enemy2 is walking at Forward 0.3 without punching, while Enemy1 is
		// already punching.
		Assert.Equal(0.3f, Get<Animator>("Enemy2").GetFloat("Forward"));
		Assert.False(Get<Animator>("Enemy2").GetBool("Punch"));
		Assert.True(Get<Animator>("Enemy1").GetBool("Punch"));
		Run("Enemy1 AtatckEnd");
		// Each AtatckEnd takes 5 from the player health kept on EnemyAI, so one event gives 100 -
		// 5 = 95. Twenty events in all bring it to 0, and then the player's Dead flag is set.
		Assert.Equal(95, Get<EnemyAI>("Enemy1").healthPlayer);
		Assert.True(PlayerAnimator.GetBool("TakingPunch"));
		for (int i = 0; i < 19; i++)
			Run("Enemy1 AtatckEnd");
		Assert.True(PlayerAnimator.GetBool("Dead"));
		// Within 1.1 seconds of death the Dead flag is cleared and Enemy1 has stopped walking. The
		// fail panel appears between 1.1 and 3.1 seconds after death.
		Run("wait 1.1");
		Assert.False(PlayerAnimator.GetBool("Dead"));
		Assert.Equal(0f, Get<Animator>("Enemy1").GetFloat("Forward"));
		Assert.False(Obj("FailPanel").activeSelf);
		Run("wait 2");
		Assert.True(Obj("FailPanel").activeSelf);
		// After a restart one event gives 95 again, so the player health kept on EnemyAI starts
		// over at 100 and is not carried across scenes.
		Run("Buttons RestartButtonClicked", "wait 0.1");
		Assert.True(Get<Animator>("Enemy1").GetBool("Punch"));
		Run("Enemy1 AtatckEnd");
		Assert.Equal(95, Get<EnemyAI>("Enemy1").healthPlayer);
	}

	[Fact]
	public void AnEnemyHitByTheCarPlaysItsOwnHitAfterAnotherWasPunched()
	{
		// Enemy2 was punched earlier, but only Enemy1, the enemy the car touched, may play "Hit By
		// Car".
		Run("hit Player Enemy2", "Player Enemyhit", "hit Enemy1 Car");
		Assert.True(Get<Animator>("Enemy1").GetCurrentAnimatorStateInfo(0).IsName("Hit By Car"));
		Assert.False(Get<Animator>("Enemy2").GetCurrentAnimatorStateInfo(0).IsName("Hit By Car"));
	}

	[Fact]
	public void ACivilianHitByTheCarGoesLimpAndAWarningFollows()
	{
		Run("hit Civilian Car");
		// A car hit turns the civilian's collider into a trigger and its animator off. The warning
		// text appears between 4.9 and 5.1 seconds later.
		Assert.True(Get<CapsuleCollider>("Civilian").isTrigger);
		Assert.False(Get<Animator>("Civilian").enabled);
		Run("wait 4.9");
		Assert.DoesNotContain("Stop Hitting Civilians", Get<Text>("Objective").text);
		Run("wait 0.2");
		Assert.Contains("Stop Hitting Civilians", Get<Text>("Objective").text);
	}
}
