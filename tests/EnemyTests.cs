/*
 * Checks the computer's fighter: its walk in, its attacks, and which of them the fighter avoids by
 * sitting or jumping.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Fact]
	public void EnemyWalksInThenHurtsTheFighter()
	{
		Play.Fight();
		Play.Until(() => Play.Distance() <= 3, 12);
		// The enemy is expected to stop 2.95 to 3 from the fighter, who has not moved from -4.
		Assert.InRange(Play.Distance(), 2.95f, 3);
		Assert.Equal(-4, Play.X("fighter"));
		// Until returns every screen printed while it waits, so a sound from any of those frames
		// is found.
		string screen = Play.Until(() => Play.Scale("fighterHP") < 1, 15);
		Assert.True(Play.Scale("fighterHP") < 1);
		Assert.Matches("sound (punch|kick)\n", screen);
	}

	[Fact]
	public void SittingFighterDrawsItIntoItsSittingCombos()
	{
		Play.Fight();
		Play.Run("wait 2");
		Play.Run("touch 100 30");
		Play.Run("release");
		Play.Until(() => Play.Distance() <= 3, 12);
		HashSet<string> seen = new HashSet<string>();
		// Each "wait 0.1" runs 7 frames, so the 150 samples cover 1050 frames, 17.5 s of play.
		for (int step = 0; step < 150; step++)
		{
			Play.Run("wait 0.1");
			seen.Add(Play.State("enemy"));
		}
		Assert.Contains("enemy_low_punching", seen);
		Assert.Contains("enemy_low_kicking", seen);
	}

	// The enemy's attack is started by the test, as its own choice would start it.
	[Theory]
	[InlineData("release", true, 0.97f)]
	[InlineData("touch 100 30", true, 1)]
	[InlineData("touch 100 160", true, 1)]
	[InlineData("touch 100 30", false, 1)]
	[InlineData("touch 100 160", false, 1)]
	public void EnemyAttackAgainstWhatTheFighterDoes(string fighterDoes, bool punch, float fighterHP)
	{
		Play.Fight();
		Play.WalkUp(3);
		// A touch stays held through the waits that follow, so the sitting or jumping touch lasts
		// through the enemy's attack; "release" leaves the fighter standing.
		Play.Run(fighterDoes);
		Play.Run("wait 0.6");
		enemyControls enemy = Play.Body("enemy").GetComponent<enemyControls>();
		enemy.StartCoroutine(punch ? enemy.ControlledPunch(0.3f) : enemy.ControlledKick(0.5f));
		// Only a standing fighter is expected to lose a punch's 0.03; the kick misses both sitting
		// and jumping.
		Play.Run("wait 0.35");
		Assert.Equal(fighterHP, Play.Scale("fighterHP"), 4);
	}
}
