/*
 * Drives a computer-controlled opponent in a two-character fighting scene. Each frame after a
 * two-second start delay, it checks both health bars for a knockout and keeps itself inside the
 * camera's horizontal bounds. It also measures its signed x distance to the fighter and, when no
 * action is running, rolls a random number to choose an attack, crouch combo, jump, retreat, idle
 * pause or approach. Health bars are Transforms whose x scale is the health left; landed hits
 * shrink the fighter's bar and shift it sideways. Timed actions are coroutines that clear
 * isDelayOver when they start and set it back when they finish, which keeps Update from starting a
 * second action. Animator bools on both characters drive the animations, and hit checks read the
 * current layer-0 state back by its full-path hash.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class enemyControls : MonoBehaviour
{
    /// <summary>
    /// enemyAnim is fetched from this object in Start; fighterAnim comes from the fighter
    /// Transform, which must already be assigned when Start runs.
    /// </summary>
    public Animator enemyAnim, fighterAnim;
    /// <summary>
    /// fighterHP and enemyHP are health bars: their localScale.x is the health left, compared
    /// against 0 and 0.05 in Update and cut by punchDmg or kickDmg on each landed hit.
    /// </summary>
    public Transform fighter, fighterHP, fighterDummyHP, enemyHP;
    /// <summary>
    /// The four screen points are world coordinates of the camera's edges, computed once in Start,
    /// so a later screen resize is not picked up. randomNum holds the latest roll and is reused for
    /// the follow-up rolls.
    /// </summary>
    public float screenLeftPoint, screenRightPoint, screenTopPoint, screenBotPoint, randomNum, timer;
    public Rect punchButtonPos = new Rect(0, 0, 0, 0);
    public Rect kickButtonPos = new Rect(0, 0, 0, 0);
    /// <summary>
    /// isDelayOver is the action lock (true means Update may start a new action); isStartDelayOver
    /// gates all of Update; walkTrigger makes Update walk backward each frame while WalkAway runs;
    /// the two range flags are recomputed every frame.
    /// </summary>
    public bool bodyBlock, isWFPressed, isWBPressed, isDelayOver = true, isStartDelayOver, walkTrigger, hitFlag = true, isPunchInRange, isKickInRange;
    public AudioClip punch, kick, dead;
    /// <summary>
    /// Snapshot of the fighter's animation state taken when an attack coroutine starts; the crouch
    /// combos test this snapshot, not the live state.
    /// </summary>
    public string state=""; 
    /// <summary>
    /// Amounts taken off the fighter bar's x scale per landed punch or kick.
    /// </summary>
    float punchDmg = 0.03f, kickDmg = 0.05f;
    /// <summary>
    /// Latches the death sound so it plays only once.
    /// </summary>
    public int count;
    /// <summary>
    /// StartDelay(2) keeps isStartDelayOver false for two seconds, so Update does nothing until
    /// then. The bounds come from Camera.main's bottom-left and top-right screen corners converted
    /// to world space.
    /// </summary>
    public virtual void Start () {
        isStartDelayOver = false;
        StartCoroutine(StartDelay(2));
        screenLeftPoint = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x ;
        screenRightPoint = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x ;
        screenBotPoint = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).y ;
        screenTopPoint = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y ;
        enemyAnim = (Animator) GetComponent(typeof(Animator));
        fighterAnim = (Animator) fighter.GetComponent(typeof(Animator));
        
    }
    public virtual void Update () {
        if(isStartDelayOver)
        {
            //gameOver or win condition
            if(fighterHP.transform.localScale.x == 0 && count == 0)
            {
                // audio is the legacy shortcut to this object's AudioSource; each sound swaps the
                // clip before playing, so a new sound cuts off the one before it.
                audio.clip = dead;
                audio.Play();
                count++;
            }
            // Enemy knocked out: clamp its bar at 0 so it shows no negative scale, clear every
            // action bool on both animators, set isDead on the enemy and isWon on the fighter, and
            // raise the shared ko flag, which also stops the decision block below. This repeats
            // every frame while the bar stays at 0.
            if(enemyHP.transform.localScale.x <= 0) //win
            {
                enemyHP.transform.localScale = new Vector3(0, enemyHP.transform.localScale.y, enemyHP.transform.localScale.z);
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
                enemyAnim.SetBool("isWon", false);
                enemyAnim.SetBool("isDead", true); //<- call this dead
                
                fighterAnim.SetBool("isDownPressed", false);
                fighterAnim.SetBool("isUpPressed", false);
                fighterAnim.SetBool("isPunchPressed", false);
                fighterAnim.SetBool("isKickPressed", false);
                fighterAnim.SetBool("isLPPressed", false);
                fighterAnim.SetBool("isLKPressed", false);
                fighterAnim.SetBool("isWFPressed", false);
                fighterAnim.SetBool("isWBPressed", false);
                fighterAnim.SetBool("flag", false);
                fighterAnim.SetBool("isHit", false);
                fighterAnim.SetBool("isLowHit", false);
                fighterAnim.SetBool("isSittingHit", false);
                fighterAnim.SetBool("isDead", false);
                fighterAnim.SetBool("isWon", true);
                
                fighterControls.ko = true;
            }
            // Fighter nearly out of health (x scale at or below 0.05): clear its hit reactions.
            if(fighterHP.transform.localScale.x <= 0.05f) //lose
            {
                fighterAnim.SetBool("isHit", false);
                fighterAnim.SetBool("isLowHit", false);
                fighterAnim.SetBool("isSittingHit", false);
            }
            // isHit set by HitReaction is cleared here on the next frame, so the hit flag stays up
            // for about one frame.
            fighterAnim.SetBool("isHit", false);
            
            //fix screenboundaries
            if(walkTrigger)
            {
                // While WalkAway's timer runs, move back every frame; otherwise drop the
                // walking-backward bool.
                WalkBackward();
            }
            else
            {
                enemyAnim.SetBool("isWBPressed", false);
            }
            
            // Clamp x so the enemy stays a quarter of its renderer width inside the left and right
            // screen edges; renderer is the legacy shortcut to this object's Renderer. Example: a
            // left edge of -8 and a width of 2 give a minimum x of -7.5.
            if(transform.position.x <= screenLeftPoint + renderer.bounds.size.x / 4)
            {
                transform.position = new Vector3(screenLeftPoint + renderer.bounds.size.x / 4, transform.position.y, transform.position.z);
            }
            if (transform.position.x >= screenRightPoint - renderer.bounds.size.x / 4)
            {
                transform.position = new Vector3(screenRightPoint - renderer.bounds.size.x / 4, transform.position.y, transform.position.z);
            }
            // Force z back to 0 after any movement.
            transform.position = new Vector3(transform.position.x, transform.position.y, 0);
            // Distances are signed (enemy x minus fighter x), so they measure how far the enemy
            // stands to the fighter's right; any position at or left of the fighter gives 0 or
            // less and counts as in range. With the enemy 3.5 units to the right, kick is in range
            // and punch is not.
            if (transform.position.x - fighter.transform.position.x <= 2)
            {
                bodyBlock = true;
            }
            
            if (transform.position.x - fighter.transform.position.x <= 3)
            {
                isPunchInRange = true;
            }
            else
            {
                isPunchInRange = false;
            }
            
            if (transform.position.x - fighter.transform.position.x <= 4)
            {
                isKickInRange = true;
            }
            else
            {
                isKickInRange = false;
            }
            
            // A new action starts only when no coroutine holds the lock and the round is not over.
            if(isDelayOver && !fighterControls.ko) 
            {
                if (isPunchInRange) {
                    enemyAnim.SetBool("isWFPressed", false);
                    // Random.Range with ints excludes the maximum, giving 0 to 19 with equal odds:
                    // 0–5 punch (30%), 6–11 kick (30%), 12–13 crouch combo (10%), 14–17 jump
                    // (20%), 18 retreat (5%), 19 neutral (5%). A sitting fighter turns 12–19 into
                    // the crouch combo as well, 40% in all, because that test comes after punch
                    // and kick.
                    randomNum = UnityEngine.Random.Range(0, 20);
                    if (randomNum == 0 || randomNum == 1 || randomNum == 2 || randomNum == 3 || randomNum == 4 || randomNum == 5) {
                        StartCoroutine(ControlledPunch(0.3f));
                    }
                    else if(randomNum == 6 || randomNum == 7 || randomNum == 8 || randomNum == 9 || randomNum == 10 || randomNum == 11) {
                        StartCoroutine(ControlledKick(.5f));
                    }
                    else if(randomNum == 12 || randomNum == 13 || CurrentStateOfFighter() == "sitting") {
                        // Sit sets the crouch bool and the combo's closing Neutral clears it. The
                        // lock is taken here because the SittingMoves coroutines release it only
                        // at their end.
                        Sit();
                        isDelayOver = false;
                        randomNum = UnityEngine.Random.Range(0, 2);
                        if(randomNum == 0) StartCoroutine(SittingMoves1(1.5f));
                        else StartCoroutine(SittingMoves2(1.5f));
                    }
                    else if(randomNum == 14 || randomNum == 15 || randomNum == 16 || randomNum == 17) {
                        // Jump takes no lock, so another action can be chosen on the next frame
                        // while the jump bool is still set.
                        StartCoroutine(Jump());
                    }
                    else if(randomNum == 18) {
                        isDelayOver = false;
                        // Range(1, 3) gives 1 or 2, so the enemy backs off for 1 or 2 seconds,
                        // about 2 or 4 units at WalkBackward's speed before clamping.
                        randomNum = UnityEngine.Random.Range(1, 3);
                        StartCoroutine(WalkAway(randomNum));    
                    }
                    else {
                        Neutral();
                    }
                } else {
                    //idle randomly
                    //walk to get into range
                    randomNum = UnityEngine.Random.Range(0, 500);
                    // Out of punch range, a 1-in-500 roll each frame pauses in Idle for 1 or 1.5
                    // seconds; every other frame walks toward the fighter. Kick range alone still
                    // counts as out of range here.
                    if(randomNum == 0) {
                        isDelayOver = false;
                        randomNum = UnityEngine.Random.Range(0, 2);
                        if(randomNum == 0) StartCoroutine(Idle(1));
                        else StartCoroutine(Idle(1.5f));
                    }
                    else {
                        WalkForward();
                    }
                }
            }
        }
    }
    
    public virtual void Sit()
    {
        enemyAnim.SetBool("isDownPressed", true);
    }
    /// <summary>
    /// Clears the crouch bool only if it is set.
    /// </summary>
    public virtual void Stand()
    {
        if(enemyAnim.GetBool("isDownPressed")) {
            enemyAnim.SetBool("isDownPressed", false);
        }
    }
    /// <summary>
    /// Holds the jump bool for one second, then clears it; takes no lock.
    /// </summary>
    public virtual IEnumerator Jump()
    {
        enemyAnim.SetBool("isUpPressed", true);
        yield return new WaitForSeconds(1);
        enemyAnim.SetBool("isUpPressed", false);
    }
    public virtual void Punch()
    {
        enemyAnim.SetBool("isPunchPressed", true);
    }
    public virtual void Kick()
    {
        enemyAnim.SetBool("isKickPressed", true);
    }
    public virtual void LowPunch()
    {
        enemyAnim.SetBool("isLPPressed", true);
    }
    public virtual void LowKick()
    {
        enemyAnim.SetBool("isLKPressed", true);
    }
    /// <summary>
    /// Moves along local x at 2 units per second, scaled by deltaTime so speed does not depend on
    /// frame rate; the walking-forward bool it sets is cleared by the in-range branch of Update.
    /// </summary>
    public virtual void WalkForward()
    {
        enemyAnim.SetBool("isWFPressed", true);
        transform.Translate(Time.deltaTime * 2, 0, 0);
    }
    /// <summary>
    /// Mirror of WalkForward at -2 units per second.
    /// </summary>
    public virtual void WalkBackward()
    {
        enemyAnim.SetBool("isWBPressed", true);
        transform.Translate(Time.deltaTime * -2, 0, 0);
    }
    /// <summary>
    /// Clears every action and hit bool on the enemy's Animator, but leaves isDead and isWon alone.
    /// </summary>
    public virtual void Neutral()
    {
        enemyAnim.SetBool("isUpPressed", false);
        enemyAnim.SetBool("isDownPressed", false);
        enemyAnim.SetBool("isPunchPressed", false);
        enemyAnim.SetBool("isKickPressed", false);
        enemyAnim.SetBool("isLPPressed", false);
        enemyAnim.SetBool("isLKPressed", false);
        enemyAnim.SetBool("isHit", false);
        enemyAnim.SetBool("isLowHit", false);
        enemyAnim.SetBool("isSittingHit", false);
        enemyAnim.SetBool("isWFPressed", false);
        enemyAnim.SetBool("isWBPressed", false);
    }
    /// <summary>
    /// After the delay, checks by full-path hash whether the enemy's layer-0 state is punching or
    /// kicking; only then does the fighter show the hit and get pushed 0.2 units toward negative x.
    /// </summary>
    public virtual IEnumerator HitReaction(float time)
    {
        yield return new WaitForSeconds(time);
        AnimatorStateInfo currentState = enemyAnim.GetCurrentAnimatorStateInfo(0);
        if (currentState.nameHash == Animator.StringToHash("Base Layer.enemyPunching") ||
            currentState.nameHash == Animator.StringToHash("Base Layer.enemyKicking"))  {
            fighterAnim.SetBool("isHit", true);
            fighter.transform.position -= new Vector3(0.2f, 0, 0);
        }
    }
    /// <summary>
    /// Maps the fighter's current layer-0 state to a short name by comparing full-path hashes; any
    /// state not listed gives an empty string, which matches none of the checks that use the
    /// result.
    /// </summary>
    public virtual string CurrentStateOfFighter()
    {
        AnimatorStateInfo currentState;
        currentState = fighterAnim.GetCurrentAnimatorStateInfo(0);
        if (currentState.nameHash == Animator.StringToHash("Base Layer.standing"))
            return "standing";
        else if (currentState.nameHash == Animator.StringToHash("Base Layer.sitting"))
            return "sitting";
        else if (currentState.nameHash == Animator.StringToHash("Base Layer.jumping"))
            return "jumping";
        else if (currentState.nameHash == Animator.StringToHash("Base Layer.punching"))
            return "punching";
        else if (currentState.nameHash == Animator.StringToHash("Base Layer.kicking"))
            return "kicking";
        else if (currentState.nameHash == Animator.StringToHash("Base Layer.low_punching"))
            return "low_punching";
        else if (currentState.nameHash == Animator.StringToHash("Base Layer.low_kicking"))
            return "low_kicking";
        else if (currentState.nameHash == Animator.StringToHash("Base Layer.walking_forward"))
            return "walking_forward";
        else if (currentState.nameHash == Animator.StringToHash("Base Layer.walking_backward"))
            return "walking_backward";
        else if(currentState.nameHash == Animator.StringToHash("Base Layer.hit"))
            return "hit";
        else if(currentState.nameHash == Animator.StringToHash("Base Layer.lowHit"))
            return "lowHit";
        else if(currentState.nameHash == Animator.StringToHash("Base Layer.sittingHit"))
            return "sittingHit";
        else 
            return "";
    }
    /// <summary>
    /// Same mapping for the enemy's own Animator; only the enemyJumping result is tested by the
    /// attacks.
    /// </summary>
    public virtual string CurrentStateOfEnemy()
    {
        AnimatorStateInfo currentState;
        
        currentState = enemyAnim.GetCurrentAnimatorStateInfo(0);
        if (currentState.nameHash == Animator.StringToHash("Base Layer.enemyStanding"))
            return "enemyStanding";
        else if (currentState.nameHash == Animator.StringToHash("Base Layer.enemySitting"))
            return "enemySitting";
        else if (currentState.nameHash == Animator.StringToHash("Base Layer.enemyJumping"))
            return "enemyJumping";
        else if (currentState.nameHash == Animator.StringToHash("Base Layer.enemyPunching"))
            return "enemyPunching";
        else if (currentState.nameHash == Animator.StringToHash("Base Layer.enemyKicking"))
            return "enemyKicking";
        else if (currentState.nameHash == Animator.StringToHash("Base Layer.enemy_low_punching"))
            return "enemy_low_punching";
        else if (currentState.nameHash == Animator.StringToHash("Base Layer.enemy_low_kicking"))
            return "enemy_low_kicking";
        else if (currentState.nameHash == Animator.StringToHash("Base Layer.enemy_walking_forward"))
            return "enemy_walking_forward";
        else if (currentState.nameHash == Animator.StringToHash("Base Layer.enemy_walking_backward"))
            return "enemy_walking_backward";
        else if(currentState.nameHash == Animator.StringToHash("Base Layer.isEnemyHit"))
            return "isEnemyHit";
        else if(currentState.nameHash == Animator.StringToHash("Base Layer.isEnemyLowHit"))
            return "isEnemyLowHit";
        else if(currentState.nameHash == Animator.StringToHash("Base Layer.enemySittingHit"))
            return "enemySittingHit";
        else 
            return "";
    }
    /// <summary>
    /// Crouch combo: a low punch, then a low kick, each preceded by time/4. Each attack lands only
    /// if its range flag, kept current by Update, is set and the fighter was not jumping when the
    /// combo began. A crouching fighter (its isDownPressed bool) gets the sitting hit, otherwise
    /// the low hit, and both reaction bools are cleared 0.1 s later. With time 1.5 the combo lasts
    /// 1.325 s if both miss and 1.525 s if both land, then releases the lock.
    /// </summary>
    public virtual IEnumerator SittingMoves1(float time)
    {
        state = CurrentStateOfFighter();
        yield return new WaitForSeconds(time/4);
        LowPunch();
        if(isPunchInRange && state != "jumping") {
            if(fighterAnim.GetBool("isDownPressed")) {
                audio.clip = punch;
                audio.Play();
                yield return new WaitForSeconds(0.1f);
                fighterAnim.SetBool("isSittingHit", true);
                // Position shifts by 2.5 times the scale cut for both attacks (0.075 = 2.5 × 0.03,
                // 0.125 = 2.5 × 0.05), so the bar's movement stays proportional to how much it
                // shrank.
                fighterHP.transform.localScale -= new Vector3(punchDmg, 0, 0);
                fighterHP.transform.position -= new Vector3(0.075f, 0, 0);
            }
            else {
                audio.clip = punch;
                audio.Play();
                yield return new WaitForSeconds(0.1f);
                fighterAnim.SetBool("isLowHit", true);
                fighterHP.transform.localScale -= new Vector3(punchDmg, 0, 0);
                fighterHP.transform.position -= new Vector3(0.075f, 0, 0);
            }
        }
        yield return new WaitForSeconds(0.1f);
        enemyAnim.SetBool("isLPPressed", false);
        fighterAnim.SetBool("isLowHit", false);
        fighterAnim.SetBool("isSittingHit", false);
        yield return new WaitForSeconds(time/4);
        LowKick();
        if(isKickInRange && state != "jumping") {
            if(fighterAnim.GetBool("isDownPressed")) {
                audio.clip = kick;
                audio.Play();
                yield return new WaitForSeconds(0.1f);
                fighterAnim.SetBool("isSittingHit", true);
                
                fighterHP.transform.localScale -= new Vector3(kickDmg, 0, 0);
                fighterHP.transform.position -= new Vector3(0.125f, 0, 0);
            }
            else {
                audio.clip = kick;
                audio.Play();
                yield return new WaitForSeconds(0.1f);
                fighterAnim.SetBool("isLowHit", true);
                
                fighterHP.transform.localScale -= new Vector3(kickDmg, 0, 0);
                fighterHP.transform.position -= new Vector3(0.125f, 0, 0);
            }
        }
        yield return new WaitForSeconds(0.1f);
        enemyAnim.SetBool("isLKPressed", false);
        fighterAnim.SetBool("isLowHit", false);
        fighterAnim.SetBool("isSittingHit", false);
        yield return new WaitForSeconds(time/4);
        isDelayOver = true;
        Neutral();
    }
    /// <summary>
    /// Longer crouch combo: low kick, low punch, low punch, low kick, with waits of time/4, time/2,
    /// time/4 and time/4 before them and time/4 after. With time 1.5 the waits total 2.25 s, plus
    /// 0.1 s per attack and another 0.1 s per hit, so 2.65 to 3.05 s.
    /// </summary>
    public virtual IEnumerator SittingMoves2(float time)
    {
        // The fighter's state is read once here, so a jump that starts mid-combo does not stop
        // later hits.
        state = CurrentStateOfFighter();
        yield return new WaitForSeconds(time/4);
        LowKick();
        if(isKickInRange && state != "jumping") {
            if(fighterAnim.GetBool("isDownPressed")) {
                audio.clip = kick;
                audio.Play();
                yield return new WaitForSeconds(0.1f);
                fighterAnim.SetBool("isSittingHit", true);
                
                fighterHP.transform.localScale -= new Vector3(kickDmg, 0, 0);
                fighterHP.transform.position -= new Vector3(0.125f, 0, 0);
            }
            else {
                audio.clip = kick;
                audio.Play();
                yield return new WaitForSeconds(0.1f);
                fighterAnim.SetBool("isLowHit", true);
                
                fighterHP.transform.localScale -= new Vector3(kickDmg, 0, 0);
                fighterHP.transform.position -= new Vector3(0.125f, 0, 0);
            }
        }
        yield return new WaitForSeconds(0.1f);
        enemyAnim.SetBool("isLKPressed", false);
        fighterAnim.SetBool("isLowHit", false);
        fighterAnim.SetBool("isSittingHit", false);
        yield return new WaitForSeconds(time/2);
        LowPunch();
        if(isPunchInRange && state != "jumping") {
            if(fighterAnim.GetBool("isDownPressed")) {
                audio.clip = punch;
                audio.Play();
                yield return new WaitForSeconds(0.1f);
                fighterAnim.SetBool("isSittingHit", true);
                fighterHP.transform.localScale -= new Vector3(punchDmg, 0, 0);
                fighterHP.transform.position -= new Vector3(0.075f, 0, 0);
            }
            else {
                audio.clip = punch;
                audio.Play();
                yield return new WaitForSeconds(0.1f);
                fighterAnim.SetBool("isLowHit", true);
                
                fighterHP.transform.localScale -= new Vector3(punchDmg, 0, 0);
                fighterHP.transform.position -= new Vector3(0.075f, 0, 0);
            }
        }
        yield return new WaitForSeconds(0.1f);
        enemyAnim.SetBool("isLPPressed", false);
        fighterAnim.SetBool("isLowHit", false);
        fighterAnim.SetBool("isSittingHit", false);
        yield return new WaitForSeconds(time/4);
        LowPunch();
        if(isPunchInRange && state != "jumping") {
            if(fighterAnim.GetBool("isDownPressed")) {
                audio.clip = punch;
                audio.Play();
                yield return new WaitForSeconds(0.1f);
                fighterAnim.SetBool("isSittingHit", true);
                fighterHP.transform.localScale -= new Vector3(punchDmg, 0, 0);
                fighterHP.transform.position -= new Vector3(0.075f, 0, 0);
            }
            else {
                audio.clip = punch;
                audio.Play();
                yield return new WaitForSeconds(0.1f);
                fighterAnim.SetBool("isLowHit", true);
                
                fighterHP.transform.localScale -= new Vector3(punchDmg, 0, 0);
                fighterHP.transform.position -= new Vector3(0.075f, 0, 0);
            }
        }
        yield return new WaitForSeconds(0.1f);
        enemyAnim.SetBool("isLPPressed", false);
        fighterAnim.SetBool("isLowHit", false);
        fighterAnim.SetBool("isSittingHit", false);
        yield return new WaitForSeconds(time/4);
        LowKick();
        if(isKickInRange && state != "jumping") {
            if(fighterAnim.GetBool("isDownPressed")) {
                audio.clip = kick;
                audio.Play();
                yield return new WaitForSeconds(0.1f);
                fighterAnim.SetBool("isSittingHit", true);
                
                fighterHP.transform.localScale -= new Vector3(kickDmg, 0, 0);
                fighterHP.transform.position -= new Vector3(0.125f, 0, 0);
            }
            else {
                audio.clip = kick;
                audio.Play();
                yield return new WaitForSeconds(0.1f);
                fighterAnim.SetBool("isLowHit", true);
                
                fighterHP.transform.localScale -= new Vector3(kickDmg, 0, 0);
                fighterHP.transform.position -= new Vector3(0.125f, 0, 0);
            }
        }
        yield return new WaitForSeconds(0.1f);
        enemyAnim.SetBool("isLKPressed", false);
        fighterAnim.SetBool("isLowHit", false);
        fighterAnim.SetBool("isSittingHit", false);
        yield return new WaitForSeconds(time/4);
        isDelayOver = true;
        Neutral();
    }
    /// <summary>
    /// Sets walkTrigger so Update walks backward each frame for time seconds, then releases the
    /// lock taken by the caller.
    /// </summary>
    public virtual IEnumerator WalkAway(float time)
    {
        walkTrigger = true;
        yield return new WaitForSeconds(time);
        walkTrigger = false;
        isDelayOver = true;
    }
    /// <summary>
    /// Clears all action bools, then holds the caller's lock for time seconds.
    /// </summary>
    public virtual IEnumerator Idle(float time)
    {
        Neutral();
        yield return new WaitForSeconds(time);
        isDelayOver = true;
    }
    /// <summary>
    /// Cooldown after a punch or kick: releases the lock after time seconds.
    /// </summary>
    public virtual IEnumerator Delay(float time)
    {
        yield return new WaitForSeconds(time);
        isDelayOver = true;
    }
    /// <summary>
    /// Started once from Start; lets Update act after time seconds.
    /// </summary>
    public virtual IEnumerator StartDelay(float time)
    {
        yield return new WaitForSeconds(time);
        isStartDelayOver = true;
    }
    /// <summary>
    /// Single punch with the caller's 0.3 s cooldown. The lock is taken before the first yield, so
    /// Update cannot start another action in the same frame. When the fighter is out of punch
    /// range, sitting or jumping, nothing is awaited: the punch bool is set and cleared within this
    /// call and only the cooldown follows. Otherwise HitReaction and the 0.1 s wait run side by
    /// side, and damage applies unless the enemy's own animation is in its jumping state by then.
    /// </summary>
    public virtual IEnumerator ControlledPunch(float time)
    {
        isDelayOver = false;
        state = CurrentStateOfFighter();
        Punch();
        if(isPunchInRange && CurrentStateOfFighter() != "sitting" && CurrentStateOfFighter() != "jumping") {
            StartCoroutine(HitReaction(0.1f));
            
            yield return new WaitForSeconds(0.1f);
            if(CurrentStateOfEnemy() != "enemyJumping") {
                audio.clip = punch;
                audio.Play();
                fighterHP.transform.localScale -= new Vector3(punchDmg, 0, 0);
                fighterHP.transform.position -= new Vector3(0.075f, 0, 0);
            }
            
        }
        enemyAnim.SetBool("isPunchPressed", false);
        StartCoroutine(Delay(time));
    }
    /// <summary>
    /// Works like ControlledPunch with a 0.3 s wind-up before damage and a further 0.1 s before the
    /// kick bool is cleared; the caller passes 0.5 s of cooldown. Kicks reach 4 units against the
    /// punch's 3 and cost 0.05 of the bar against 0.03.
    /// </summary>
    public virtual IEnumerator ControlledKick(float time)
    {
        isDelayOver = false;
        state = CurrentStateOfFighter();
        Kick();
        if(isKickInRange && CurrentStateOfFighter() != "sitting" && CurrentStateOfFighter() != "jumping") {
            StartCoroutine(HitReaction(0.3f));
            yield return new WaitForSeconds(0.3f);
            if(CurrentStateOfEnemy() != "enemyJumping") {
                audio.clip = kick;
                audio.Play();
                fighterHP.transform.localScale -= new Vector3(kickDmg, 0, 0);
                fighterHP.transform.position -= new Vector3(0.125f, 0, 0);
            }
        }
        yield return new WaitForSeconds(0.1f);
        enemyAnim.SetBool("isKickPressed", false);
        StartCoroutine(Delay(time));
    }
}
