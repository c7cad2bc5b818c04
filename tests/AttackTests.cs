/*
 * Drives fights through the Play helper and checks what punches and kicks do to the enemy's health
 * bars, position and animator state, by range and by what either side is doing. Most tests hold
 * the enemy still with WalkUp, so distances follow from how long the fighter walks. Health is read
 * as a bar's x scale, and in these numbers a punch takes 0.03 and a kick 0.05.
 */
using UnityEngine;
using Xunit;

public class AttackTests
{
	[Fact]
	public void PunchAndKickHitWithinTheirRanges()
	{
		Play.Fight();
		Play.WalkUp(2.2f);
		// After the 2 s opening and a walk of about 2.2 s from -4, the fighter is expected 3.1 to
		// 3.9 from the enemy at 4.
		Assert.InRange(Play.Distance(), 3.1f, 3.9f);
		Play.Run("click punchButton");
		Play.Run("wait 0.6");
		// From this distance the punch misses, so the bar keeps its full scale of 1.
		Assert.Equal(1, Play.Scale("enemyHP"));
		Assert.Contains("sound kick\n", Play.Run("click kickButton"));
		Play.Run("wait 0.3");
		// The kick lands, 1 - 0.05 = 0.95, and pushes the enemy from 4 to 4.2.
		Assert.Equal(0.95f, Play.Scale("enemyHP"), 4);
		Assert.Equal(4.2f, Play.X("enemy"), 4);
		Assert.Equal("isEnemyHit", Play.State("enemy"));
		// The dummy bar stays full at first and follows the health bar down only after the further
		// 0.4 s.
		Assert.Equal(1, Play.Scale("enemybackDummyHP"));
		Play.Run("wait 0.4");
		Assert.Equal(0.95f, Play.Scale("enemybackDummyHP"), 4);

		Play.Run("touch 180 90");
		Play.Run("wait 0.5");
		Play.Run("release");
		Assert.InRange(Play.Distance(), 2, 3);
		Assert.Contains("sound punch\n", Play.Run("click punchButton"));
		// A second click while the first punch plays is expected to give no new punch sound.
		Assert.DoesNotContain("sound punch\n", Play.Run("click punchButton"));
		Play.Run("wait 0.6");
		// One punch more, 0.95 - 0.03 = 0.92, on both bars, and a second push takes the enemy to
		// 4.4.
		Assert.Equal(0.92f, Play.Scale("enemyHP"), 4);
		Assert.Equal(0.92f, Play.Scale("enemybackDummyHP"), 4);
		Assert.Equal(4.4f, Play.X("enemy"), 4);
		// ClickTop presses at y itself, which Rect.Contains counts as inside the button.
		Assert.Contains("sound kick\n", Play.ClickTop("kickButton"));
	}

	[Fact]
	public void PunchLandsWhateverTheEnemyDoes()
	{
		Play.Fight();
		Play.Until(() => Play.Distance() <= 3, 12);
		// Up to 30 tries, each a punch and up to 0.6 s of frames, until one lands; the exact 0.97
		// then shows only one landed.
		for (int tries = 0; tries < 30 && Play.Scale("enemyHP") == 1; tries++)
		{
			Play.Run("click punchButton");
			Play.Until(() => Play.Scale("enemyHP") < 1, 0.6f);
		}
		Assert.Equal(0.97f, Play.Scale("enemyHP"), 4);
		Assert.Equal("punch", Play.Body("fighter").GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void LowPunchAndLowKickWhileSitting()
	{
		Play.Fight();
		Play.WalkUp(3);
		Play.Run("touch 100 30");
		Play.Run("release");
		Play.Run("wait 0.6");
		Assert.Contains("sound punch\n", Play.Run("click punchButton"));
		Assert.Equal(0.97f, Play.Scale("enemyHP"), 4);
		Play.Run("wait 0.2");
		Assert.Equal("low_punching", Play.State("fighter"));
		Assert.Equal("isEnemyLowHit", Play.State("enemy"));
		Play.Run("wait 0.5");
		Assert.Contains("sound kick\n", Play.Run("click kickButton"));
		Assert.Equal(0.92f, Play.Scale("enemyHP"), 4);
	}

	// The enemy's choice is made by the test: its parameter is set as its own Sit, Jump, Punch or Kick set it.
	[Theory]
	[InlineData("isDownPressed", false, 1, "punching")]
	[InlineData("isUpPressed", false, 1, "punching")]
	[InlineData("isPunchPressed", false, 1, "standing")]
	[InlineData("isKickPressed", false, 1, "standing")]
	[InlineData("isUpPressed", true, 1, "low_punching")]
	[InlineData("isDownPressed", true, 0.97f, "low_punching")]
	public void PunchAgainstWhatTheEnemyDoes(string enemyDoes, bool sitting, float enemyHP, string fighterState)
	{
		// A standing punch misses a sitting or jumping enemy, an attacking enemy keeps the fighter
		// standing, and a low punch misses a jumping enemy but hits a sitting one.
		Play.Fight();
		Play.WalkUp(3);
		if (sitting)
		{
			Play.Run("touch 100 30");
			Play.Run("release");
		}
		Play.Body("enemy").GetComponent<Animator>().SetBool(enemyDoes, true);
		Play.Run("wait 0.6");
		Play.Run("click punchButton");
		Play.Run("wait 0.2");
		Assert.Equal(enemyHP, Play.Scale("enemyHP"), 4);
		Assert.Equal(fighterState, Play.State("fighter"));
	}
}
