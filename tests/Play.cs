// Plays the game through the console host as a player types commands, and reads the scene's objects.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Host and engine state are static and shared, which is why test parallelization is disabled for
/// the assembly.
/// </summary>
static class Play
{
	public static string Fight()
	{
		Player.Begin();
		return Player.Run("click Start");
	}

	public static string Run(string command)
	{
		return Player.Run(command);
	}

	// Clicks a button at the middle of its top edge, as the host's click does at its centre.
	public static string ClickTop(string label)
	{
		Rect button = GUI.drawn.Find(drawn => drawn.kind == "button" && drawn.text == label).position;
		// button.y is the top edge, which Rect.Contains counts as inside.
		return Player.Press(new Vector2(button.center.x, button.y));
	}

	// Runs one frame at a time until done holds, for at most the given seconds; returns every screen printed.
	public static string Until(Func<bool> done, float seconds)
	{
		StringBuilder screens = new StringBuilder();
		// Done is checked before each frame, so nothing runs and an empty string returns when it
		// already holds; each wait 0 runs one frame.
		for (int frame = 0; frame < seconds * 60 && !done(); frame++)
			screens.Append(Run("wait 0"));
		return screens.ToString();
	}

	public static Transform Body(string name)
	{
		return GameObject.Find(name).transform;
	}

	public static float X(string name)
	{
		return Body(name).position.x;
	}

	public static float Scale(string name)
	{
		return Body(name).localScale.x;
	}

	public static void SetScale(string name, float x)
	{
		// Also sets the y and z scale to 1.
		Body(name).localScale = new Vector3(x, 1, 1);
	}

	public static string State(string name)
	{
		return Body(name).GetComponent<Animator>().state;
	}

	public static float Distance()
	{
		// Positive while the enemy is to the fighter's right.
		return X("enemy") - X("fighter");
	}

	// A round that the timer ends one second after the opening, before the enemy comes near.
	// The health bars and the round's length are scene data.
	public static string TimedRound(float fighterHP, float enemyHP)
	{
		SetScale("fighterHP", fighterHP);
		SetScale("enemyHP", enemyHP);
		Body("fighter").GetComponent<fighterControls>().timer = 2;
		return Run("wait 3.5");
	}

	// Holds the computer's choices, so that the test makes them: the enemy stands at x = 4.
	// Then the fighter walks up to it for the given seconds after the opening.
	public static void WalkUp(float seconds)
	{
		Body("enemy").GetComponent<enemyControls>().isDelayOver = false;
		Run("wait 2");
		Run("touch 180 90");
		// Invariant culture writes 2.2, not 2,2, so the host's parser reads it.
		Run("wait " + seconds.ToString(CultureInfo.InvariantCulture));
		Run("release");
	}
}
