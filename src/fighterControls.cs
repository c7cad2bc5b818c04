/*
 * Drives the player's fighter in a touch-controlled match that ends when a side reaches two round
 * wins. Update reads the first touch against an on-screen direction pad, consumes the punch and
 * kick flags set by the OnGUI buttons, sets Animator bools on both fighters, and applies damage by
 * shrinking health-bar transforms along x. Timed effects such as hit reactions, delayed damage,
 * the attack cooldown and the round intro run as coroutines started from Start, Update and OnGUI.
 * Round results live in static fields, so they survive the scene reload done by NextRound and the
 * rematch buttons, while instance flags reset with each load. Start must run first, since it
 * caches the Animators, screen edges and GUI rectangles the rest relies on.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class fighterControls : MonoBehaviour
{
	/// <summary>
	/// World-space x and y of the screen edges, computed once in Start from the main camera; Update
	/// uses the left and right values to keep the fighter on screen.
	/// </summary>
	private float screenLeftPoint;
	private float screenRightPoint;
	private float screenTopPoint;
	private float screenBotPoint;

	/// <summary>
	/// These rectangles start empty and are sized in Start from the screen resolution, so the
	/// layout scales across devices; OnGUI only reads them.
	/// </summary>
	private Rect punchButtonPos = new Rect(0, 0, 0, 0);
	private Rect kickButtonPos = new Rect(0, 0, 0, 0);
	private Rect timerPos = new Rect(0, 0, 0, 0);
	private Rect winnerPos = new Rect(0, 0, 0, 0);
	private Rect resumeButtonPos = new Rect(0, 0, 0, 0);
	private Rect rematchButtonPos = new Rect(0, 0, 0, 0);
	private Rect quitButtonPos = new Rect(0, 0, 0, 0);
	
	private Vector2 fp;
	private Vector2 lp;
	
	/// <summary>
	/// Which pad region the first touch is in: "left", "right", "up", "down", or empty when no
	/// region applies; Update branches on these exact strings.
	/// </summary>
	private string touch = string.Empty;
	
	private Animator anim;
	private Animator enemyAnim;
	
	/// <summary>
	/// Stance flags: every branch that sets isStanding also sets isSitting to the opposite, and
	/// together they choose which attack and movement branches Update takes.
	/// </summary>
	private bool isStanding = true;
	private bool isSitting;
	private bool isJumping;
	/// <summary>
	/// Set by the OnGUI attack buttons and cleared by Update once the attack starts, so a press is
	/// handled on a later Update rather than inside OnGUI.
	/// </summary>
	private bool isPunchPressed;
	private bool isKickPressed;
	private bool isWFPressed;
	private bool isWBPressed;
	private bool flag;
	private bool bodyBlock;
	/// <summary>
	/// Shared cooldown for both attack buttons: cleared when either button fires and restored by
	/// Delay after 0.5 s for a punch or 1 s for a kick.
	/// </summary>
	private bool isDelayOver = true;
	/// <summary>
	/// Stays false for the round intro; while false, Update skips all input, timer and KO handling,
	/// and OnGUI shows the round banner.
	/// </summary>
	private bool isStartDelayOver;
	
	// Use this for initialization
	public void Start ()
	{  
		showTexture = boxTexture;
		isStartDelayOver = false;
		StartCoroutine(StartDelay(2));
		// ko is static and outlives a scene reload, so it must be cleared here or the previous
		// round's KO would carry into the new one.
		ko = false;	
		drawFlag = true;
		// OnGUI sets timeScale back to 1 whenever the game is not paused; StartDelay waits in
		// scaled time, so its 2 seconds only count once that has happened.
		Time.timeScale = 0;
		
		// Projects the screen corners to world space: x comes from the left and right edges, y
		// from the bottom and top.
		screenLeftPoint = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
		screenRightPoint = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
		screenBotPoint = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;
		screenTopPoint = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
		
		// Sizes are fractions of the screen; on a 1000 x 600 screen the punch button sits at x
		// 800, y 100 with size 200 x 120, and the kick button at about y 220.
		punchButtonPos = new Rect(Screen.width - Screen.width/5, Screen.height - Screen.height/1.2f, Screen.width/5, Screen.height/5);
		kickButtonPos = new Rect(Screen.width - Screen.width/5, Screen.height - Screen.height/1.58f, Screen.width/5, Screen.height/5);
		timerPos = new Rect(Screen.width/2 - Screen.width/8, Screen.height/30, Screen.width/4, Screen.height/4);
		winnerPos = new Rect(Screen.width/2 - Screen.width/8, Screen.height/2 - Screen.height/8, Screen.width/4, Screen.height/4);
		resumeButtonPos = new Rect(Screen.width/1.8f - Screen.width/6*2, Screen.height/2 - Screen.height/6*2.1f, Screen.width/4, Screen.height/4.5f);
		// The rematch button reuses the resume button's rectangle, so both appear at the same
		// spot.
		rematchButtonPos = resumeButtonPos;
		quitButtonPos = new Rect(Screen.width/1.9f, Screen.height/2 - Screen.height/6*2.1f, Screen.width/4, Screen.height/4.5f);
		
		// Animators are cached once; Update, the coroutines and the state lookups drive the
		// fighter through anim and the opponent through enemyAnim.
		anim = GetComponent(typeof(Animator)) as Animator;
		enemyAnim = enemy.GetComponent(typeof(Animator)) as Animator;
		
	}
	
	/// <summary>
	/// Static fields keep their values across Application.LoadLevel, which is how round, the win
	/// counts and ko carry from one round's scene load to the next.
	/// </summary>
	[System.NonSerialized]
	public static int round = 1;
	
	// Update is called once per frame
	public void Update ()
	{
		supportsMultiTouch = Input.multiTouchEnabled;
		
		// winFlag lets only one KO win be counted per scene load; the fighter's bar is checked
		// first, so if both bars reach 0 on the same frame only enemyWins goes up.
		if(winFlag)
		if (fighterHP.transform.localScale.x <= 0)
		{
			enemyWins = enemyWins + 1;
			winFlag = false;
		}	
		
		if(winFlag)
		if (enemyHP.transform.localScale.x <= 0)
		{
			fighterWins = fighterWins + 1;
			winFlag = false;
		}
		// roundFlag ensures NextRound is started only once. It starts after a KO or timeout, while
		// neither side has 2 wins and round is below 3; e.g. a 1-0 score in round 2 moves round to
		// 3 and reloads the scene 3 seconds later.
		if(roundFlag)
		if(ko == true && fighterWins < 2 && enemyWins < 2 && round < 3)
		{
			round=round + 1;
			roundFlag = false;
			StartCoroutine(NextRound(3));
		}	
		
		// Moves the win marker that matches the current count to the top of the screen each frame;
		// the markers are looked up by name in the scene.
		if(fighterWins == 1)
		{
			var tmpVec = GameObject.Find("tick1").transform.position;
			tmpVec.x = -2;
			GameObject.Find("tick1").transform.position = tmpVec;
			
			tmpVec = GameObject.Find("tick1").transform.position;
			tmpVec.y = 4.6f;
			GameObject.Find("tick1").transform.position = tmpVec;
			
		}
		if(fighterWins == 2)
		{
			var tmpVec = GameObject.Find("tick2").transform.position;
			tmpVec.x = -2.6f;
			GameObject.Find("tick2").transform.position = tmpVec;
			
			tmpVec = GameObject.Find("tick2").transform.position;
			tmpVec.y = 4.6f;
			GameObject.Find("tick2").transform.position = tmpVec;
		}
		
		if(enemyWins == 1)
		{
			var tmpVec = GameObject.Find("tick3").transform.position;
			tmpVec.x = 2;
			GameObject.Find("tick3").transform.position = tmpVec;
			
			tmpVec = GameObject.Find("tick3").transform.position;
			tmpVec.y = 4.6f;
			GameObject.Find("tick3").transform.position = tmpVec;
		}
		if(enemyWins == 2)
		{
			var tmpVec = GameObject.Find("tick4").transform.position;
			tmpVec.x = 2.6f;
			GameObject.Find("tick4").transform.position = tmpVec;
			
			tmpVec = GameObject.Find("tick4").transform.position;
			tmpVec.y = 4.6f;
			GameObject.Find("tick4").transform.position = tmpVec;
		}
		
		if(isStartDelayOver)
		{
			// The else binds to the inner if: Escape pauses during a fight and returns to the menu
			// after a KO.
			if (Input.GetKey("escape"))
				if(!ko)
					paused = true;
				else
					Application.LoadLevel("menu");
				
			// The timer counts down in scaled time, so it freezes while paused; seconds truncates
			// it, so 12.9 shows as 12.
			if(!ko)
			{
				timer -= Time.deltaTime;
				seconds = (int)timer; 
			}
			
			// A timeout awards the round by comparing bar widths. An exact tie gives both sides a
			// win, so a tie at 1-1 becomes 2-2, which OnGUI reports as a draw. drawFlag limits
			// this to once per load.
			if(seconds <= 0 && drawFlag == true)
			{
				if(fighterHP.transform.localScale.x > enemyHP.transform.localScale.x)
					fighterWins = fighterWins + 1;
				else if(fighterHP.transform.localScale.x < enemyHP.transform.localScale.x)
					enemyWins = enemyWins + 1;
				else if(fighterHP.transform.localScale.x == enemyHP.transform.localScale.x)
				{
					enemyWins = enemyWins + 1;
					fighterWins = fighterWins + 1;
				}
				
				drawFlag = false;
				ko = true;
			}
			
			// count makes the death sound play once per scene load, when the enemy bar's x scale
			// is exactly 0.
			if(enemyHP.transform.localScale.x == 0 && count == 0)
			{
				GetComponent<AudioSource>().clip = dead;
				GetComponent<AudioSource>().Play();
				count++;
			}
			
			// Fighter KO: the bar's x scale is clamped to 0 and every action bool on both
			// Animators is cleared, leaving only isDead set on the fighter and isWon set on the
			// enemy.
			if(fighterHP.transform.localScale.x <= 0)
			{
				var tmpVec = fighterHP.transform.localScale;
				tmpVec.x = 0;
				fighterHP.transform.localScale = tmpVec;
				
				anim.SetBool("isDownPressed", false);
				anim.SetBool("isUpPressed", false);
				anim.SetBool("isPunchPressed", false);
				anim.SetBool("isKickPressed", false);
				anim.SetBool("isLPPressed", false);
				anim.SetBool("isLKPressed", false);
				anim.SetBool("isWFPressed", false);
				anim.SetBool("isWBPressed", false);
				anim.SetBool("flag", false);
				anim.SetBool("isHit", false);
				anim.SetBool("isLowHit", false);
				anim.SetBool("isSittingHit", false);
				anim.SetBool("isWon", false);
				anim.SetBool("isDead", true);
				
				enemyAnim.SetBool("isDownPressed", false);
				enemyAnim.SetBool("isUpPressed", false);
				enemyAnim.SetBool("isPunchPressed", false);
				enemyAnim.SetBool("isKickPressed", false);
				enemyAnim.SetBool("isHit", false);
				enemyAnim.SetBool("isLowHit", false);
				enemyAnim.SetBool("isLPPressed", false);
				enemyAnim.SetBool("isSittingHit", false);
				enemyAnim.SetBool("isWFPressed", false);
				enemyAnim.SetBool("isWBPressed", false);
				enemyAnim.SetBool("isLKPressed", false);
				enemyAnim.SetBool("isDead", false);
				enemyAnim.SetBool("isWon", true);
				ko = true;
			}	
			// An enemy bar at 0.05 or below has the enemy's hit bools cleared every frame.
			if(enemyHP.transform.localScale.x <= 0.05f)
			{	
				enemyAnim.SetBool("isHit", false);
				enemyAnim.SetBool("isLowHit", false);
				enemyAnim.SetBool("isSittingHit", false);
			}
			// Keeps the fighter's x a quarter of its renderer width inside each screen edge.
			if(transform.position.x <= screenLeftPoint + transform.renderer.bounds.size.x/4)
			{	
				var tmpVec = transform.position;
				tmpVec.x = screenLeftPoint + transform.renderer.bounds.size.x/4;
				transform.position = tmpVec;
			}	
			if(transform.position.x >= screenRightPoint - transform.renderer.bounds.size.x/4)
			{	
				var tmpVec = transform.position;
				tmpVec.x = screenRightPoint - transform.renderer.bounds.size.x/4;
				transform.position = tmpVec;
			}	
			// Distances are the signed difference enemy.x minus fighter.x, so an enemy at or to
			// the left of the fighter counts as in range for all three checks. Up to 2 blocks
			// forward walking, up to 3 lets a punch land, up to 4 lets a kick land.
			if(enemy.transform.position.x - transform.position.x <= 2)
				bodyBlock = true;
			else
				bodyBlock = false;
			if(enemy.transform.position.x - transform.position.x <= 3)
				isPunchInRange = true;
			else
				isPunchInRange = false;
			if(enemy.transform.position.x - transform.position.x <= 4)
				isKickInRange = true;
			else
				isKickInRange = false;
			
			if(!ko)
			{
				// Walking moves 2 world units per second; walking forward stops when body-blocked,
				// but walking backward is allowed at any distance.
				if(isWFPressed && isStanding && bodyBlock == false)
					transform.Translate(Time.deltaTime*2, 0, 0);
				if(isWBPressed && isStanding)
					transform.Translate(Time.deltaTime*-2, 0, 0);
				
				// Only the first touch is read. Each region is a rectangle in Input's
				// bottom-left-origin pixel coordinates, given as screen fractions; on a
				// 1210-pixel-wide screen the left region spans x 0 to 100.
				if(Input.touchCount>0)
				{
					Touch theTouch = Input.GetTouch(0);
					if( theTouch.position.x > 0 && theTouch.position.x < Screen.width/12.1f && 
						theTouch.position.y > Screen.height/6.4167f && theTouch.position.y < Screen.height/4.8125f)
					{
						touch = "left";
						showTexture = left_pressed_boxTexture;
					}
					else if (theTouch.position.x > Screen.width/6.05f && theTouch.position.x < Screen.width/3.7788f && 
						theTouch.position.y > Screen.height/7f && theTouch.position.y < Screen.height/4.8125f)
					{
						touch = "right";
						showTexture = right_pressed_boxTexture;
					}
					else if (theTouch.position.x > Screen.width/10.6667f && theTouch.position.x < Screen.width/6.7368f && 
						theTouch.position.y > 0 && theTouch.position.y < Screen.height/7.7f)
					{
						// downPressed latches the crouch: after a down touch ends, the no-touch
						// branch below leaves touch as "down", so the fighter stays seated until
						// the up region is touched.
						downPressed = true;
						touch = "down";
						showTexture = down_pressed_boxTexture;
					}	
					else if (theTouch.position.x > Screen.width/10.6667f && theTouch.position.x < Screen.width/6.7368f && 
						theTouch.position.y > Screen.height/4.2778f && theTouch.position.y < Screen.height/2.1111f)
					{
						downPressed = false;
						touch = "up";
						showTexture = up_pressed_boxTexture;
					}	
					
				}
				else if(downPressed == false)
				{
					// With no touch and no crouch latch, input returns to idle and the pad picture
					// goes back to its unpressed texture.
					touch = string.Empty;
					showTexture = boxTexture;
				}
				
				// Idle: the fighter returns to standing, walking stops, the jump and attack bools
				// are cleared, and the enemy's hit bools are cleared.
				if(touch == string.Empty)
				{
					anim.SetBool("isUpPressed", false);
					anim.SetBool("isPunchPressed", false);
					anim.SetBool("isKickPressed", false);
					
					enemyAnim.SetBool("isHit", false);
					enemyAnim.SetBool("isLowHit", false);
					enemyAnim.SetBool("isSittingHit", false);
					
					isWFPressed = false;
					isWBPressed = false;
					anim.SetBool("isWFPressed", false);
					anim.SetBool("isWBPressed", false);
					anim.SetBool("flag", true);
					anim.SetBool("isDownPressed", false);
					isStanding = true;
					isSitting = false;
				}
				if(touch == "down")
				{
					anim.SetBool("isDownPressed", true);
					anim.SetBool("isWFPressed", false);
					isSitting = true;
					isStanding = false;	
					anim.SetBool("isWFPressed", false);
					anim.SetBool("isWBPressed", false);
					isWFPressed = false;
					isWBPressed = false;
				}
				else if(touch == "up")
				{
					anim.SetBool("isDownPressed", false);
					isStanding = true;
					isSitting = false;
				}
				
				// The up branch above has just set isStanding, so an up touch always starts the
				// jump animation and cancels walking.
				if(touch == "up" && isStanding)
				{
					anim.SetBool("isUpPressed", true);
					isJumping = true;
					anim.SetBool("isWFPressed", false);
					anim.SetBool("isWBPressed", false);
					isWFPressed = false;
					isWBPressed = false;
				}
				
				// The else belongs to the inner range check: a standing punch out of range still
				// plays its animation but does no damage. In range, the press stays pending while
				// the enemy is punching or kicking; against a sitting or jumping enemy it animates
				// with no sound or damage.
				if(isPunchPressed && isStanding)
				if(isPunchInRange)
				{	
					state = CurrentStateOfEnemy();
					if(state != "enemyPunching" && state != "enemyKicking")
					{
						anim.SetBool("isPunchPressed", true);
						isPunchPressed = false;
						anim.SetBool("isWFPressed", false);
						anim.SetBool("isWBPressed", false);
						isWFPressed = false;
						isWBPressed = false;
						if(state != "enemySitting" && state != "enemyJumping")
						{
							GetComponent<AudioSource>().clip = punch;
							GetComponent<AudioSource>().Play();
							// Reaction and damage are separate coroutines with the same 0.1 s
							// delay; the damage lands even if HitReaction finds the fighter no
							// longer in its punching state.
							StartCoroutine(HitReaction(0.1f));
							StartCoroutine(DealPunchDmg(0.1f));
						}
					}
				}
				else
				{
					anim.SetBool("isPunchPressed", true);
					isPunchPressed = false;
					anim.SetBool("isWFPressed", false);
					anim.SetBool("isWBPressed", false);
					isWFPressed = false;
					isWBPressed = false;
				}
				// Follows the same rules as the standing punch, with a 0.3 s delay before the
				// reaction and the damage.
				if(isKickPressed && isStanding)
				if(isKickInRange)
				{
					state = CurrentStateOfEnemy();
					if(state != "enemyPunching" && state != "enemyKicking")
					{
						anim.SetBool("isKickPressed", true);
						isKickPressed = false;
						anim.SetBool("isWFPressed", false);
						anim.SetBool("isWBPressed", false);
						isWFPressed = false;
						isWBPressed = false;
						if(state != "enemySitting" && state != "enemyJumping")
						{
							GetComponent<AudioSource>().clip = kick;
							GetComponent<AudioSource>().Play();
							StartCoroutine(HitReaction(0.3f));
							StartCoroutine(DealKickDmg(0.3f));
						}
					}
				}
				else
				{
					anim.SetBool("isKickPressed", true);
					isKickPressed = false;
					anim.SetBool("isWFPressed", false);
					anim.SetBool("isWBPressed", false);
					isWFPressed = false;
					isWBPressed = false;
				}
				
				// In the low punch, the inner else handles the out-of-range case, and the last
				// else, which belongs to the outer if, clears isLPPressed whenever no seated punch
				// is pending. Damage is applied in this frame rather than delayed as for standing
				// attacks, and the back bar follows 0.4 s later.
				if(isPunchPressed && isSitting)
				if(isPunchInRange)
				{	
					state = CurrentStateOfEnemy();
					if(state != "enemy_low_punching" && state != "enemy_low_kicking")
					{
						anim.SetBool("isLPPressed", true);
						isPunchPressed = false;
						// A crouching enemy, judged by its Animator's isDownPressed bool, gets the
						// sitting reaction; otherwise any enemy state except jumping gets the low
						// reaction.
						if(enemyAnim.GetBool("isDownPressed") == true)
						{
							GetComponent<AudioSource>().clip = punch;
							GetComponent<AudioSource>().Play();
							StartCoroutine(SittingHitReaction(0.1f));
							
							// Each hit shrinks the bar's x scale by the damage and shifts it right
							// by 2.5 times that amount: 0.03 and 0.075 for a punch, 0.05 and 0.125
							// for a kick. A full bar of 1.0 drops to 0.97 after one punch.
							var tmpVec = enemyHP.transform.localScale;
							tmpVec.x = enemyHP.transform.localScale.x - punchDmg;
							enemyHP.transform.localScale = tmpVec;
							
							tmpVec = enemyHP.transform.position;
							tmpVec.x = enemyHP.transform.position.x + 0.075f;
							enemyHP.transform.position = tmpVec;
							
							StartCoroutine(DealPunchDmg2(0.4f));
						}	
						else if(state != "enemyJumping")
						{
							GetComponent<AudioSource>().clip = punch;
							GetComponent<AudioSource>().Play();
							StartCoroutine(LowHitReaction(0.1f));
							
							var tmpVec = enemyHP.transform.localScale;
							tmpVec.x = enemyHP.transform.localScale.x - punchDmg;
							enemyHP.transform.localScale = tmpVec;
							
							tmpVec = enemyHP.transform.position;
							tmpVec.x = enemyHP.transform.position.x + 0.075f;
							enemyHP.transform.position = tmpVec;
							
							StartCoroutine(DealPunchDmg2(0.4f));
						}
					}
				}
				else
				{
					anim.SetBool("isLPPressed", true);
					isPunchPressed = false;
				}
				else 
				{
					anim.SetBool("isLPPressed", false);
				}
				// The low kick mirrors the low punch, using kickDmg, a 0.2 s sitting or 0.3 s low
				// reaction, and the same 0.4 s back-bar delay.
				if(isKickPressed && isSitting)
				if(isKickInRange)
				{
					state = CurrentStateOfEnemy();
					if(state != "enemy_low_punching" && state != "enemy_low_kicking")
					{
						anim.SetBool("isLKPressed", true);
						isKickPressed = false;
						if(enemyAnim.GetBool("isDownPressed") == true)
						{
							GetComponent<AudioSource>().clip = kick;
							GetComponent<AudioSource>().Play();
							StartCoroutine(SittingHitReaction(0.2f));
							
							var tmpVec = enemyHP.transform.localScale;
							tmpVec.x = enemyHP.transform.localScale.x - kickDmg;
							enemyHP.transform.localScale = tmpVec;
							
							tmpVec = enemyHP.transform.position;
							tmpVec.x = enemyHP.transform.position.x + 0.125f;
							enemyHP.transform.position = tmpVec;
							
							StartCoroutine(DealKickDmg2(0.4f));
						}	
						else if(state != "enemyJumping")
						{
							GetComponent<AudioSource>().clip = kick;
							GetComponent<AudioSource>().Play();
							StartCoroutine(LowHitReaction(0.3f));
							
							var tmpVec = enemyHP.transform.localScale;
							tmpVec.x = enemyHP.transform.localScale.x - kickDmg;
							enemyHP.transform.localScale = tmpVec;
							
							tmpVec = enemyHP.transform.position;
							tmpVec.x = enemyHP.transform.position.x + 0.125f;
							enemyHP.transform.position = tmpVec;
							
							StartCoroutine(DealKickDmg2(0.4f));
						}
					}
				}	
				else
				{
					anim.SetBool("isLKPressed", true);
					isKickPressed = false;
				}	
				else 
				{
					anim.SetBool("isLKPressed", false);
				}
				
				// Holding right walks forward. Touching right while walking backward stops both
				// directions for one frame; on the next frame isWBPressed is false, so forward
				// walking starts. Left mirrors this.
				if(touch == "right" && isStanding)	
				{
					
					if(isWBPressed)
					{
						isWFPressed = false;
						isWBPressed = false;
						anim.SetBool("isWFPressed", false);
						anim.SetBool("isWBPressed", false);
						anim.SetBool("flag", true);
					}
					else 
					{
						isWFPressed = true;
						isWBPressed = false;
						anim.SetBool("isWFPressed", true);
					}
				}
				if(touch == "left" && isStanding)
				{
					if(isWFPressed)
					{
						isWFPressed = false;
						isWBPressed = false;
						anim.SetBool("isWFPressed", false);
						anim.SetBool("isWBPressed", false);
						anim.SetBool("flag", true);
					}
					else 
					{
						isWBPressed = true;
						isWFPressed = false;
						anim.SetBool("isWBPressed", true);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Last enemy state name from CurrentStateOfEnemy; it is refreshed only when an in-range attack
	/// is evaluated.
	/// </summary>
	public string state = string.Empty;
	/// <summary>
	/// Counts plays of the death sound in this load; Update plays it only while this is 0.
	/// </summary>
	public int count = 0;
	
	/// <summary>
	/// Health bars are transforms whose x scale is the remaining health, and 0 or below counts as a
	/// KO; enemybackDummyHP trails enemyHP by 0.4 s.
	/// </summary>
	public Transform enemyHP;
	public Transform enemybackDummyHP;
	public Transform enemyDummyHP;
	public Transform fighterHP;
	/// <summary>
	/// Damage per hit, in bar-scale units.
	/// </summary>
	private float punchDmg = 0.03f;
	private float kickDmg = 0.05f;
	private string winner = string.Empty;
	
	public Texture punchButton;
	public Texture kickButton;
	public GUISkin skin;
	/// <summary>
	/// Round length in seconds; seconds holds its truncated value for display.
	/// </summary>
	public float timer = 60;
	private int seconds = 60;
	
	public Transform enemy;
	bool isPunchInRange;
	bool isKickInRange;
	
	public AudioClip punch;
	public AudioClip kick;
	public AudioClip dead;
	/// <summary>
	/// Guards NextRound so it is started only once per scene load.
	/// </summary>
	private bool roundFlag = true;
	
	[System.NonSerialized]
	public static int fighterWins = 0;
	[System.NonSerialized]
	public static int enemyWins = 0;
	
	[System.NonSerialized]
	public static bool ko;
	bool hide;
	bool paused;
	bool downPressed;
	/// <summary>
	/// winFlag limits KO win counting, and drawFlag limits timeout judging, to once per scene load
	/// each.
	/// </summary>
	bool winFlag = true;
	bool drawFlag = true;
	
	/// <summary>
	/// Texture drawn for the pad; Update swaps in the pressed picture for the region being touched.
	/// </summary>
	public Texture showTexture;
	public Texture boxTexture;
	
	public Texture left_pressed_boxTexture;
	public Texture right_pressed_boxTexture;
	public Texture up_pressed_boxTexture;
	public Texture down_pressed_boxTexture;
	public float fingershow_x = 0;
	public float fingershow_y = 0 ;

	public bool supportsMultiTouch = false;
	public bool delaymove;
	
	/// <summary>
	/// Unity can call OnGUI several times per frame, once per GUI event; GUI.Button returns true
	/// only for the event that completes a click, so each press sets its flags once.
	/// </summary>
	public void OnGUI()
	{
		GUI.skin = skin;
		// Draws the pad picture as a button with no action; touches on it are read in Update
		// instead.
		if(GUI.Button(new Rect(Screen.width/50, Screen.height/1.55f, Screen.width/4.7f, Screen.height/3f), showTexture))
		{
		}	
		GUI.skin = skin;
		// Pausing sets timeScale to 0, which freezes the countdown and every WaitForSeconds
		// coroutine; any GUI pass while not paused sets it back to 1, which also undoes the 0 set
		// in Start.
		if(paused)
		{
			skin.button.fontSize = Screen.width/17;
			Time.timeScale = 0;
			if(GUI.Button(resumeButtonPos, "Resume"))
				paused = false;
			if(GUI.Button(quitButtonPos, "Abandon"))
				Application.LoadLevel("menu");
				
		}
		else
			Time.timeScale = 1;
		
		if(!isStartDelayOver)
		{
			skin.box.fontSize = Screen.width/17;
			GUI.Box(winnerPos, "Round " + round);
		}
			
		// Clicks are ignored during the cooldown. The fighter Animator's flag bool is cleared
		// here, and Update's idle and walk-stop branches set it true again.
		if(GUI.Button(punchButtonPos, punchButton) && isDelayOver == true)
		{
			isPunchPressed = true;
			anim.SetBool("flag", false);
			isDelayOver = false;
			StartCoroutine(Delay(0.5f));
		}
		if(GUI.Button(kickButtonPos, kickButton) && isDelayOver == true)
		{
			isKickPressed = true;
			anim.SetBool("flag", false);
			isDelayOver = false;
			StartCoroutine(Delay(1));
		}
		GUI.skin = skin;
		skin.box.fontSize = Screen.width/17;
		GUI.Box(timerPos, "" + seconds);
		
		// After a KO or timeout, moves the flag object into place. Once a side has 2 wins, or both
		// do, it offers Rematch and Menu; before that, only the winner box is drawn while Update's
		// pending reload runs.
		if(ko)
		{
			skin.box.fontSize = Screen.width/20;
			skin.button.fontSize = Screen.width/20;
			
			var tmpVec = GameObject.Find("flag").transform.position;
			tmpVec.x = -1;
			GameObject.Find("flag").transform.position = tmpVec;
			
			if(fighterWins == enemyWins && fighterWins == 2)
			{
				winner = "Draw!!!";
				if(GUI.Button(rematchButtonPos, "Rematch"))
				{
					// Rematch must zero the static counters itself, because reloading the scene
					// does not reset static fields.
					round = 1;
					fighterWins = 0;
					enemyWins = 0;
					Application.LoadLevel("main");
				}
				if(GUI.Button(quitButtonPos, "Menu"))
					Application.LoadLevel("menu");
			}
			else if (fighterWins == 2)
			{
				winner = "Human wins!!!";
				if(GUI.Button(rematchButtonPos, "Rematch"))
				{
					round = 1;
					fighterWins = 0;
					enemyWins = 0;
					Application.LoadLevel("main");
				}
				if(GUI.Button(quitButtonPos, "Menu"))
					Application.LoadLevel("menu");
			}
			else if(enemyWins == 2)
			{
				winner = "Computer wins!!!";
				if(GUI.Button(rematchButtonPos, "Rematch"))
				{
					round = 1;
					fighterWins = 0;
					enemyWins = 0;
					Application.LoadLevel("main");
				}
				if(GUI.Button(quitButtonPos, "Menu"))
					Application.LoadLevel("menu");
			}
			else if(round == 4)
			{
				winner = "Draw!!!";
				if(GUI.Button(rematchButtonPos, "Rematch"))
				{
					round = 1;
					fighterWins = 0;
					enemyWins = 0;
					Application.LoadLevel("main");
				}
				if(GUI.Button(quitButtonPos, "Menu"))
					Application.LoadLevel("menu");
			}

			GUI.Box(winnerPos, winner);
		}
	}
	
	/// <summary>
	/// After the delay, the enemy reacts only if the fighter's Animator is still in its punching or
	/// kicking state; the enemy is then pushed 0.2 units right.
	/// </summary>
	public IEnumerator HitReaction(float time)
	{
		yield return new WaitForSeconds(time);
		AnimatorStateInfo currentState = anim.GetCurrentAnimatorStateInfo(0);
		if(currentState.nameHash == Animator.StringToHash("Base Layer.punching") || currentState.nameHash == Animator.StringToHash("Base Layer.kicking"))
		{
			enemyAnim.SetBool("isHit", true);
			var tmpVec = enemy.transform.position;
			tmpVec.x = enemy.transform.position.x + 0.2f;
			enemy.transform.position = tmpVec;
			yield return new WaitForSeconds(0.1f);
		}		
	}
	
	/// <summary>
	/// Applies the same check for the low punching and low kicking states, setting isLowHit
	/// instead.
	/// </summary>
	public IEnumerator LowHitReaction(float time)
	{
		yield return new WaitForSeconds(time);
		AnimatorStateInfo currentState = anim.GetCurrentAnimatorStateInfo(0);
		if(currentState.nameHash == Animator.StringToHash("Base Layer.low_punching") || currentState.nameHash == Animator.StringToHash("Base Layer.low_kicking"))
		{
			enemyAnim.SetBool("isLowHit", true);
			var tmpVec = enemy.transform.position;
			tmpVec.x = enemy.transform.position.x + 0.2f;
			enemy.transform.position = tmpVec;		
		}		
	}
	
	/// <summary>
	/// ko is checked only before the wait, so a KO that happens during the delay does not stop the
	/// reaction.
	/// </summary>
	public IEnumerator SittingHitReaction(float time)
	{
		if(!ko)
		{	
			yield return new WaitForSeconds(time);
				enemyAnim.SetBool("isSittingHit", true);
				var tmpVec = enemy.transform.position;
				tmpVec.x = enemy.transform.position.x + 0.2f;
				enemy.transform.position = tmpVec;
		}	
	}
	
	/// <summary>
	/// Maps the current base-layer state hash to a name; any state not listed gives an empty
	/// string.
	/// </summary>
	public string CurrentStateOfFighter()
	{
		AnimatorStateInfo currentState = anim.GetCurrentAnimatorStateInfo(0);
		
		if(currentState.nameHash == Animator.StringToHash("Base Layer.standing"))	return "standing";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.sitting")) return "sitting";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.jumping")) return "jumping";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.punching")) return "punching";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.kicking")) return "kicking";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.low_punching")) return "low_punching";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.low_kicking")) return "low_kicking";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.walking_forward")) return "walking_forward";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.walking_backward")) return "walking_backward";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.hit")) return "hit";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.lowHit")) return "lowHit";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.sittingHit")) return "sittingHit";
		else return string.Empty;
	}
	
	/// <summary>
	/// Update uses this to decide whether an attack lands; the returned names match the strings
	/// Update compares against.
	/// </summary>
	public string CurrentStateOfEnemy()
	{
		AnimatorStateInfo currentState = enemyAnim.GetCurrentAnimatorStateInfo(0);
		
		if(currentState.nameHash == Animator.StringToHash("Base Layer.enemyStanding"))	return "enemyStanding";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.enemySitting")) return "enemySitting";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.enemyJumping")) return "enemyJumping";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.enemyPunching")) return "enemyPunching";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.enemyKicking")) return "enemyKicking";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.enemy_low_punching")) return "enemy_low_punching";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.enemy_low_kicking")) return "enemy_low_kicking";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.enemy_walking_forward")) return "enemy_walking_forward";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.enemy_walking_backward")) return "enemy_walking_backward";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.isEnemyHit")) return "isEnemyHit";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.isEnemyLowHit")) return "isEnemyLowHit";
		else if(currentState.nameHash == Animator.StringToHash("Base Layer.enemySittingHit")) return "enemySittingHit";
		else return string.Empty;
	}
	/// <summary>
	/// Ends the attack cooldown set by the OnGUI buttons.
	/// </summary>
	public IEnumerator Delay(float time)
	{
		yield return new WaitForSeconds(time);
		isDelayOver = true;
	}
	/// <summary>
	/// Ends the round intro; Start runs it with 2 s.
	/// </summary>
	public IEnumerator StartDelay(float time)
	{
		yield return new WaitForSeconds(time);
		isStartDelayOver = true;
	}
	/// <summary>
	/// Delayed damage for a standing punch: the front bar drops first, then DealPunchDmg2 drops the
	/// back bar by the same amount 0.4 s later.
	/// </summary>
	public IEnumerator DealPunchDmg(float time)
	{
		yield return new WaitForSeconds(time);
			
			var tmpVec = enemyHP.transform.localScale;
			tmpVec.x = enemyHP.transform.localScale.x - punchDmg;
			enemyHP.transform.localScale = tmpVec;
			
			tmpVec = enemyHP.transform.position;
			tmpVec.x = enemyHP.transform.position.x + 0.075f;
			enemyHP.transform.position = tmpVec;
			
		StartCoroutine(DealPunchDmg2(0.4f));
	}
	public IEnumerator DealPunchDmg2(float time)
	{	
		yield return new WaitForSeconds(time);
			
			var tmpVec = enemybackDummyHP.transform.localScale;
			tmpVec.x = enemybackDummyHP.transform.localScale.x - punchDmg;
			enemybackDummyHP.transform.localScale = tmpVec;
			
			tmpVec = enemybackDummyHP.transform.position;
			tmpVec.x = enemybackDummyHP.transform.position.x + 0.075f;
			enemybackDummyHP.transform.position = tmpVec;
	}
	
	public IEnumerator DealKickDmg(float time)
	{
		yield return new WaitForSeconds(time);
			
			var tmpVec = enemyHP.transform.localScale;
			tmpVec.x = enemyHP.transform.localScale.x - kickDmg;
			enemyHP.transform.localScale = tmpVec;
			
			tmpVec = enemyHP.transform.position;
			tmpVec.x = enemyHP.transform.position.x + 0.125f;
			enemyHP.transform.position = tmpVec;
		StartCoroutine(DealKickDmg2(0.4f));
	}
	
	public IEnumerator DealKickDmg2(float time)
	{
			yield return new WaitForSeconds(time);
		
			var tmpVec = enemybackDummyHP.transform.localScale;
			tmpVec.x = enemybackDummyHP.transform.localScale.x - kickDmg;
			enemybackDummyHP.transform.localScale = tmpVec;
			
			tmpVec = enemybackDummyHP.transform.position;
			tmpVec.x = enemybackDummyHP.transform.position.x + 0.125f;
			enemybackDummyHP.transform.position = tmpVec;
	}
	
	/// <summary>
	/// Reloads the main scene, which recreates this component with fresh instance fields while the
	/// static round and win counts carry over.
	/// </summary>
	public IEnumerator NextRound(float time)
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel("main");
	}
}
