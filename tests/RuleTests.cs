/*
 * Checks level scaling and the edges of the level table from a fresh player. Clock, hearts, enemy
 * health and forces grow with the level. A level past the table has no enemy and no win.
 */
using UnityEngine;
using Xunit;
using static Game;

// The rules that play rests on.
public class RuleTests
{
	[Fact]
	public void LevelThree_ScalesClockHeartsEnemyHealthAndForcesAndShowsOnlyItsGroup()
	{
		NewPlayer(3);
		Do("click GUIManager PlayGame", "wait 1");
		// From level 1 to 3 the clock grows by 6 per level (66 to 78) and the hearts by 50 (1550
		// to 1650).
		Assert.Equal(78, Find<GUIManager>().TimeCount);
		Assert.Equal(1650, UserEmpty.heartMax);
		Assert.Equal(860, Find<EnemyManager>().HealthEnemy);
		Assert.Equal(650, Find<Control>().Speed);
		Assert.Equal(2600, Find<Control>().Force);
		Assert.Equal(900, Find<PlayerManager>()._Force);
		Assert.NotNull(GameObject.Find("Enemy_KIEM"));
		Assert.Null(GameObject.Find("Enemy_BUA"));
		Assert.False(Find<LevelManager>().isEndHeartEnemy());
	}

	[Fact]
	public void PastTheLastLevel_NoGroupShowsAndTheMatchIsNeverWon()
	{
		NewPlayer(5);
		// At level 5, 200 frames pass with no enemy, no win and no dialog.
		Do("click GUIManager PlayGame", "wait 200");
		Assert.Null(Find<EnemyManager>());
		Assert.False(Find<LevelManager>().isEndHeartEnemy());
		Assert.Contains("dialogs:\n", Screen);
	}

	[Fact]
	public void DoubleSword_APlayerLimbOnTheLevelFourEnemysDoubleSwordCostsTheEnemy25()
	{
		Match(4);
		// At level 4 the enemy has 880 health and the player 1700 hearts.
		Touch(2.0f, 1.2f);
		Assert.Equal(880 - 25, Find<EnemyManager>().HealthEnemy);
		Assert.Equal(1700 - 5, UserEmpty.heartCurrent);
	}
}
