/*
 * Checks the menu's two buttons, the controls page, Escape in each scene, and how the host replies
 * to input it cannot match.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartOpensAFreshFight()
	{
		Player.Begin();
		// Leftover values from an earlier match, which Start is expected to reset to round 1 and
		// no wins.
		fighterControls.round = 3;
		fighterControls.fighterWins = 1;
		fighterControls.enemyWins = 2;
		string screen = Player.Run("click Start");
		Assert.StartsWith("scene main\n", screen);
		Assert.Contains("box Round 1\n", screen);
		// The click's punch sound is printed in the same screen as the new scene.
		Assert.Contains("sound punch\n", screen);
		Assert.Equal(1, fighterControls.round);
		Assert.Equal(0, fighterControls.fighterWins);
		Assert.Equal(0, fighterControls.enemyWins);
	}

	[Fact]
	public void ControlsShowsTheInstructions()
	{
		Player.Begin();
		string screen = Player.Run("click Controls");
		Assert.StartsWith("scene controls\nlabel \n-Press right arrow key to move right.\n", screen);
		Assert.Contains("sound punch\n", screen);
		// Begin reloads the menu so the same button can be pressed again, this time at its top
		// edge.
		Player.Begin();
		Assert.StartsWith("scene controls\n", Play.ClickTop("Controls"));
	}

	[Fact]
	public void EscapeQuitsFromTheMenu()
	{
		Player.Begin();
		// Escape on the menu is expected to set PlayerLoop.quit, which Show reports as a last
		// "quit" line.
		Assert.EndsWith("quit\n", Player.Run("key escape"));
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void EscapeGoesBackFromTheControls()
	{
		Player.Begin();
		Player.Run("click Controls");
		string screen = Player.Run("key escape");
		Assert.StartsWith("scene menu\nbutton Start\nbutton Controls\n", screen);
		Assert.DoesNotContain("quit", screen);
	}

	[Fact]
	public void UnknownCommandsAndButtonsAreReported()
	{
		Player.Begin();
		// A command that matches no pattern runs no frame and returns only this line.
		Assert.Equal("unknown command jump\n", Player.Run("jump"));
		// A label not drawn in the last frame runs no frame either, so the scene stays the menu.
		Assert.Equal("no button Resume\n", Player.Run("click Resume"));
		Assert.Equal("menu", PlayerLoop.scene);
	}
}
