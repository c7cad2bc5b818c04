// The console host: does the Unity player's part for the game on the stand-in for Unity's engine.
// It builds the scenes, runs frames of 1/60 s, takes typed commands from standard input and prints the screen.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Player
{
	public const float frame = 1 / 60f;

	public static void Main()
	{
		Console.Write(Begin());
		string line;
		// Stops once the game has quit or standard input ends, where ReadLine gives null.
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
			Console.Write(Run(line));
	}

	// Opens the first scene, "menu", on an 800x480 screen, and shows its first frame.
	public static string Begin()
	{
		// Every static is reset here, because tests call Begin again in one process and would
		// otherwise see the last game's keys, touches, sounds and errors.
		Screen.width = 800;
		Screen.height = 480;
		Time.timeScale = 1;
		Input.keys.Clear();
		Input.touches = new Touch[0];
		AudioSource.played.Clear();
		PlayerLoop.errors.Clear();
		PlayerLoop.quit = false;
		Scenes.Add();
		PlayerLoop.Load("menu");
		return Show(0);
	}

	public static string Run(string line)
	{
		// A blank line gives no words and falls through to unknown command.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x, y, seconds;
		if (words.Length == 2 && words[0] == "click")
			return Click(words[1]);
		if (words.Length == 3 && words[0] == "touch" && Number(words[1], out x) && Number(words[2], out y))
		{
			// The touch stays held over every later command until release.
			Input.touches = new[] { new Touch { position = new Vector2(x, y) } };
			return Show(0);
		}
		if (line.Trim() == "release")
		{
			Input.touches = new Touch[0];
			return Show(0);
		}
		// Only this exact text is accepted: escape is held for one frame, then Show runs one more
		// frame without it.
		if (line.Trim() == "key escape")
		{
			Input.keys.Add("escape");
			Frames(1);
			Input.keys.Clear();
			return Show(0);
		}
		if (words.Length == 2 && words[0] == "wait" && Number(words[1], out seconds) && seconds >= 0)
			return Show((int)Math.Round(seconds / frame));
		return "unknown command " + line + "\n";
	}

	static string Click(string label)
	{
		foreach (Drawn drawn in GUI.drawn)
			if (drawn.kind == "button" && drawn.text == label)
				return Press(drawn.position.center);
		return "no button " + label + "\n";
	}

	// Clicks at a screen point for one frame, then prints the screen.
	public static string Press(Vector2 at)
	{
		// The click lasts exactly one frame and is cleared even when no button took it.
		GUI.click = at;
		Frames(1);
		GUI.click = null;
		return Show(0);
	}

	static bool Number(string text, out float value)
	{
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !PlayerLoop.quit; i++)
			PlayerLoop.Frame(frame);
	}

	// Runs the given frames and one more plain frame, then prints what is on the screen.
	static string Show(int frames)
	{
		Frames(frames + 1);
		StringBuilder screen = new StringBuilder("scene " + PlayerLoop.scene + "\n");
		foreach (Drawn drawn in GUI.drawn)
			screen.Append(drawn.kind + " " + drawn.text + "\n");
		foreach (GameObject shown in PlayerLoop.objects)
			screen.Append(Describe(shown) + "\n");
		foreach (string clip in AudioSource.played)
			screen.Append("sound " + clip + "\n");
		foreach (string error in PlayerLoop.errors)
			screen.Append("exception " + error + "\n");
		// Cleared after printing, so that each screen shows only the sounds and exceptions since
		// the previous one.
		AudioSource.played.Clear();
		PlayerLoop.errors.Clear();
		return screen.Append(PlayerLoop.quit ? "quit\n" : "").ToString();
	}

	static string Describe(GameObject shown)
	{
		Transform at = shown.transform;
		Animator animator = at.GetComponent<Animator>();
		return shown.name + " x=" + Decimals(at.position.x) + " scale=" + Decimals(at.localScale.x)
			+ (animator == null ? "" : " state=" + animator.state);
	}

	static string Decimals(float value)
	{
		// Invariant culture keeps a decimal point whatever the machine's locale, e.g. 4.20.
		return value.ToString("0.00", CultureInfo.InvariantCulture);
	}
}
