/*
 * Checks how rounds run and end: pausing, knockouts by either side, the timer running out, two
 * wins ending the match, and the ways back to the menu. The static win counters on fighterControls
 * outlast scene loads, so tests read them after the next round's scene is built. TimedRound ends a
 * round on the timer with health bars the test chooses.
 */
using UnityEngine;
using Xunit;

public class RoundTests
{
	[Fact]
	public void PauseStopsGameTimeUntilResumed()
	{
		Play.Fight();
		Play.Run("wait 2.5");
		Assert.Contains("button Resume\nbutton Abandon\n", Play.Run("key escape"));
		fighterControls fighter = Play.Body("fighter").GetComponent<fighterControls>();
		float timer = fighter.timer;
		float enemyX = Play.X("enemy");
		Play.Run("wait 1");
		// A second of frames while paused must leave the timer and the enemy's position exactly as
		// they were.
		Assert.Equal(timer, fighter.timer);
		Assert.Equal(enemyX, Play.X("enemy"));
		Assert.DoesNotContain("Resume", Play.Run("click Resume"));
		Play.Run("wait 0.5");
		// Resume plus "wait 0.5" runs about 32 frames, 0.53 s, inside the 0.45 to 0.55 range.
		Assert.InRange(fighter.timer, timer - 0.55f, timer - 0.45f);
		Play.Run("key escape");
		Assert.StartsWith("scene menu\n", Play.Run("click Abandon"));
	}

	[Fact]
	public void KnockOutCountsTheWinOnceAndStartsTheNextRound()
	{
		Play.Fight();
		Play.WalkUp(2.2f);
		// 0.05 is exactly one kick, so this kick takes the bar to 0.
		Play.SetScale("enemyHP", 0.05f);
		Play.Run("click kickButton");
		string screen = Play.Run("wait 1");
		Assert.Contains("sound dead\n", screen);
		Assert.Equal("enemyDead", Play.State("enemy"));
		Assert.Equal("won", Play.State("fighter"));
		Play.Run("wait 1");
		Assert.Equal(1, fighterControls.fighterWins);
		Assert.Equal(0, fighterControls.enemyWins);
		// The first win is expected to place tick1 at (-2, 4.6, 0); Assert.Equal compares Vector3
		// fields exactly.
		Assert.Equal(new Vector3(-2, 4.6f, 0), Play.Body("tick1").position);
		Assert.Equal(-1, Play.X("flag"));
		screen = Play.Run("wait 1.5");
		Assert.StartsWith("scene main\n", screen);
		Assert.Contains("box Round 2\n", screen);
		// Still 1 after the next scene is built, so the win was counted once over the knockout's
		// many frames.
		Assert.Equal(1, fighterControls.fighterWins);
	}

	[Fact]
	public void EnemyKnockOutCountsForTheComputer()
	{
		Play.Fight();
		// 0.03 is one punch, so the enemy's first landed punch ends the round; Until waits up to
		// 40 s for fighterControls.ko.
		Play.SetScale("fighterHP", 0.03f);
		string screens = Play.Until(() => fighterControls.ko, 40) + Play.Run("wait 1");
		Assert.Contains("sound dead\n", screens);
		Assert.Equal("dead", Play.State("fighter"));
		Assert.Equal("enemyWon", Play.State("enemy"));
		Assert.Equal(1, fighterControls.enemyWins);
		Assert.Equal(0, fighterControls.fighterWins);
		Assert.Equal(new Vector3(2, 4.6f, 0), Play.Body("tick3").position);
	}

	[Theory]
	[InlineData(1, 0.5f, 1, 0)]
	[InlineData(0.5f, 1, 0, 1)]
	[InlineData(1, 1, 1, 1)]
	public void TimerAtZeroGivesTheRoundToTheHealthier(float fighterHP, float enemyHP, int fighterWins, int enemyWins)
	{
		Play.Fight();
		// With the timer set to 2 s and 3.5 s waited, the timer reaches 0; equal health gives each
		// side a win.
		Assert.Contains("box 0\n", Play.TimedRound(fighterHP, enemyHP));
		Assert.Equal(fighterWins, fighterControls.fighterWins);
		Assert.Equal(enemyWins, fighterControls.enemyWins);
		Assert.Contains("box Round 2\n", Play.Run("wait 3"));
	}

	[Theory]
	[InlineData(1, 0.5f, "Human wins!!!")]
	[InlineData(0.5f, 1, "Computer wins!!!")]
	[InlineData(1, 1, "Draw!!!")]
	public void TwoWinsEndTheMatch(float fighterHP, float enemyHP, string winner)
	{
		Play.Fight();
		Play.TimedRound(fighterHP, enemyHP);
		Play.Run("wait 3");
		// After this second timed round each row's winner has two wins; equal health brings both
		// to two, a draw.
		string screen = Play.TimedRound(fighterHP, enemyHP);
		Assert.Contains("button Rematch\nbutton Menu\nbox " + winner + "\n", screen);
		Play.Run("wait 3");
		// Rematch is expected to reset the round, the wins and the health bars.
		Assert.Contains("box Round 1\n", Play.Run("click Rematch"));
		Assert.Equal(1, fighterControls.round);
		Assert.Equal(0, fighterControls.fighterWins + fighterControls.enemyWins);
		Assert.Equal(1, Play.Scale("enemyHP"));
	}

	[Fact]
	public void MenuAndEscapeAfterAKnockOutLeaveForTheMenu()
	{
		Play.Fight();
		Play.TimedRound(1, 0.5f);
		// Escape after the round's end leaves for the menu instead of opening the pause buttons.
		Assert.StartsWith("scene menu\n", Play.Run("key escape"));
		Play.Run("click Start");
		Play.TimedRound(1, 0.5f);
		Play.Run("wait 3");
		Play.TimedRound(1, 0.5f);
		Assert.StartsWith("scene menu\n", Play.Run("click Menu"));
	}
}
