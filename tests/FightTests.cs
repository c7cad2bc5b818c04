/*
 * Checks the round's opening and timer display, and how touches move the fighter: walking,
 * sitting, jumping, and where it must stop at the screen edge and before the enemy.
 */
using System;
using UnityEngine;
using Xunit;

public class FightTests
{
	[Fact]
	public void OpeningShowsTheRoundThenTheTimerCountsDown()
	{
		Play.Fight();
		// The touch held through the opening is expected to leave the fighter at -4.
		Play.Run("touch 180 90");
		string screen = Play.Run("wait 1.8");
		// The GUI lines come in draw order: round box, the two attack buttons, then the timer box
		// at 60.
		Assert.Contains("box Round 1\nbutton punchButton\nbutton kickButton\nbox 60\n", screen);
		Assert.Equal(-4, Play.X("fighter"));
		Assert.Equal(4, Play.X("enemy"));
		Play.Run("release");
		screen = Play.Run("wait 0.6");
		Assert.DoesNotContain("Round", screen);
		// The timer box counts down in whole seconds: 59 after the opening, 58 one second later.
		Assert.Contains("box 59\n", screen);
		Assert.Contains("box 58\n", Play.Run("wait 1"));
	}

	[Fact]
	public void DPadWalksSitsAndJumps()
	{
		Play.Fight();
		Play.Run("wait 2");
		Assert.Contains("button right_pressed_boxTexture\n", Play.Run("touch 180 90"));
		Play.Run("wait 0.5");
		Assert.Equal("walking_forward", Play.State("fighter"));
		// Half a second of walking, 31 frames plus the touch's own, moves the fighter about 1 from
		// -4.
		Assert.InRange(Play.X("fighter"), -3.1f, -2.9f);
		Play.Run("release");
		float stopped = Play.X("fighter");
		Play.Run("wait 0.2");
		// Release is expected to stop the fighter at once, with no drift over 0.2 s.
		Assert.Equal(stopped, Play.X("fighter"));
		Play.Run("touch 30 90");
		Play.Run("wait 0.5");
		Assert.Equal("walking_backward", Play.State("fighter"));
		Assert.InRange(Play.X("fighter"), stopped - 1.1f, stopped - 0.9f);
		Play.Run("touch 100 30");
		Play.Run("release");
		// Describe prints two decimals, so this matches a printed x from -4.00 to -4.09.
		Assert.Contains("fighter x=-4.0", Play.Run("wait 0.6"));
		Assert.Equal("sitting", Play.State("fighter"));
		Play.Run("touch 100 160");
		Assert.Equal("jumping", Play.State("fighter"));
	}

	[Fact]
	public void FighterStaysInsideTheScreenAndStopsBeforeTheEnemy()
	{
		Play.Fight();
		Play.Run("wait 2");
		Play.Run("touch 30 90");
		Play.Run("wait 3");
		// The left limit is -25/3 + 0.5, about -7.83; the range allows 2/60, about 0.033, short of
		// it.
		float edge = -25 / 3f + 0.5f;
		Assert.InRange(Play.X("fighter"), edge - 2 * Player.frame, edge);
		Play.Run("touch 180 90");
		float closest = 10;
		for (int step = 0; step < 60; step++)
		{
			Play.Run("wait 0.1");
			closest = Math.Min(closest, Play.Distance());
		}
		// Sixty samples of 7 frames walk right for 7 s; the closest distance must stay near 2.
		Assert.InRange(closest, 2 - 2 * Player.frame, 2.05f);
	}
}
