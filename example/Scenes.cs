// The game's three scenes, built in code as the editor's scene files would hold them.
// The art and sounds are blank placeholders named after the fields that hold them.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The three arrays run in parallel: the Animator moves to the state at the index of the first
	/// parameter set true, so an earlier entry wins (isDead set together with isHit gives dead or
	/// enemyDead), and both state arrays must keep this length and order.
	/// </summary>
	static readonly string[] parameters = { "isDead", "isWon", "isHit", "isLowHit", "isSittingHit", "isPunchPressed", "isKickPressed",
		"isLPPressed", "isLKPressed", "isUpPressed", "isDownPressed", "isWFPressed", "isWBPressed" };
	static readonly string[] fighterStates = { "dead", "won", "hit", "lowHit", "sittingHit", "punching", "kicking",
		"low_punching", "low_kicking", "jumping", "sitting", "walking_forward", "walking_backward" };
	static readonly string[] enemyStates = { "enemyDead", "enemyWon", "isEnemyHit", "isEnemyLowHit", "enemySittingHit", "enemyPunching", "enemyKicking",
		"enemy_low_punching", "enemy_low_kicking", "enemyJumping", "enemySitting", "enemy_walking_forward", "enemy_walking_backward" };

	/// <summary>
	/// PlayerLoop.Load clears the objects, then calls the builder stored here under the scene's
	/// name, so a name missing from this table throws from the dictionary lookup.
	/// </summary>
	public static void Add()
	{
		PlayerLoop.scenes["menu"] = MenuScene;
		PlayerLoop.scenes["controls"] = ControlsScene;
		PlayerLoop.scenes["main"] = MainScene;
	}

	static void MenuScene()
	{
		GameObject holder = new GameObject("menu");
		menu script = holder.AddComponent<menu>();
		// Component.audio looks up this source on the same object, so without it that property
		// gives null.
		holder.AddComponent<AudioSource>();
		script.skin = new GUISkin();
		script.punch = Asset<AudioClip>("punch");
	}

	static void ControlsScene()
	{
		new GameObject("controls").AddComponent<controls>().skin = new GUISkin();
	}

	static void MainScene()
	{
		// With the camera at the origin and a size of 5, ScreenToWorldPoint maps the bottom of the
		// screen to y -5 and the top to y 5.
		Place("Main Camera", 0, 0).AddComponent<Camera>().orthographicSize = 5;
		GameObject fighter = Fighter("fighter", -4, fighterStates, "standing");
		GameObject enemy = Fighter("enemy", 4, enemyStates, "enemyStanding");
		// Turned 180 degrees about y, the enemy moves with x mirrored in Transform.Translate: cos
		// is -1, so Translate(1, 0, 0) takes it from x 4 to x 3.
		enemy.transform.eulerAngles = new Vector3(0, 180, 0);
		Transform fighterHP = Place("fighterHP", -4.5f, 4.2f).transform;
		Transform fighterDummyHP = Place("fighterDummyHP", -4.5f, 4.2f).transform;
		Transform enemyHP = Place("enemyHP", 4.5f, 4.2f).transform;
		Transform enemybackDummyHP = Place("enemybackDummyHP", 4.5f, 4.2f).transform;
		Transform enemyDummyHP = Place("enemyDummyHP", 4.5f, 4.2f).transform;
		// At y 10 these lie above the camera's view, which reaches only y 5.
		foreach (string name in new[] { "tick1", "tick2", "tick3", "tick4", "flag" })
			Place(name, 0, 10);

		fighterControls player = fighter.AddComponent<fighterControls>();
		player.enemy = enemy.transform;
		player.fighterHP = fighterHP;
		player.enemyHP = enemyHP;
		player.enemybackDummyHP = enemybackDummyHP;
		player.enemyDummyHP = enemyDummyHP;
		player.skin = new GUISkin();
		player.punchButton = Asset<Texture>("punchButton");
		player.kickButton = Asset<Texture>("kickButton");
		player.boxTexture = Asset<Texture>("boxTexture");
		player.left_pressed_boxTexture = Asset<Texture>("left_pressed_boxTexture");
		player.right_pressed_boxTexture = Asset<Texture>("right_pressed_boxTexture");
		player.up_pressed_boxTexture = Asset<Texture>("up_pressed_boxTexture");
		player.down_pressed_boxTexture = Asset<Texture>("down_pressed_boxTexture");
		player.punch = Asset<AudioClip>("punch");
		player.kick = Asset<AudioClip>("kick");
		player.dead = Asset<AudioClip>("dead");

		enemyControls computer = enemy.AddComponent<enemyControls>();
		computer.fighter = fighter.transform;
		computer.fighterHP = fighterHP;
		computer.fighterDummyHP = fighterDummyHP;
		computer.enemyHP = enemyHP;
		computer.punch = Asset<AudioClip>("punch");
		computer.kick = Asset<AudioClip>("kick");
		computer.dead = Asset<AudioClip>("dead");
	}

	/// <summary>
	/// Both fighters share the parameter order and differ only in their state names and default
	/// state; the Renderer's bounds give each body a width of 2 and a height of 4.
	/// </summary>
	static GameObject Fighter(string name, float x, string[] states, string defaultState)
	{
		GameObject body = Place(name, x, 0);
		Animator animator = body.AddComponent<Animator>();
		animator.parameters = parameters;
		animator.states = states;
		animator.defaultState = defaultState;
		body.AddComponent<AudioSource>();
		body.AddComponent<Renderer>().bounds.size = new Vector3(2, 4, 0);
		return body;
	}

	/// <summary>
	/// The GameObject constructor adds the object to PlayerLoop.objects, so a placed object can be
	/// found by GameObject.Find, which returns the first object with that name.
	/// </summary>
	static GameObject Place(string name, float x, float y)
	{
		GameObject placed = new GameObject(name);
		placed.transform.position = new Vector3(x, y, 0);
		return placed;
	}

	/// <summary>
	/// A blank asset that carries only its name; AudioSource.Play records the clip's name, so these
	/// names are what appear in its played list.
	/// </summary>
	static T Asset<T>(string name) where T : Object, new()
	{
		return new T { name = name };
	}
}
