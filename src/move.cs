/*
 * Controls the player fighter and the round clock. Update counts down a 5 second lead-in while
 * holding timeleft at totaltime, then runs the clock down to 0. It also derives health from the
 * damage fraction healthy, plays a random death animation once health reaches 0, and applies
 * gravity through the CharacterController. The public action methods walk, jump, crouch, block or
 * attack by playing clips on a separate animated object found by its playeranim tag. Each one is
 * gated by letsfight and by the beat and ismoving flags, which Update refreshes from animation
 * state and walk calls. The level scripts read health and timeleft from here.
 */
using System;
using UnityEngine;

[Serializable]
public class move : MonoBehaviour
{
    /// <summary>
    /// Seconds remaining. It is shown truncated in texttype, read by the level scripts and ends at
    /// exactly 0.
    /// </summary>
    public float timeleft;
    public float totaltime = 60;
    private int timeint;
    public GUIText texttype;
    public bool blocking;
    public float speed = 2;
    public float jumpSpeed = 10;
    public float gravity = 5;
    private string buttonName;
    private Vector3 moveDirection = Vector3.zero;
    public GameObject Player;
    /// <summary>
    /// Crossfade time in seconds used for the walk animations.
    /// </summary>
    private float speedy = 0.03f;
    public GameObject animCH;
    private bool blockrightmove;
    private bool blockleftmove;
    private bool crouching;
    /// <summary>
    /// ismoving holds checkmoving as it stood at the last Update, so attacks are refused on the
    /// frame after a walk call.
    /// </summary>
    private bool ismoving;
    private bool checkmoving;
    private bool checkcrouching;
    /// <summary>
    /// Death and hit animation methods that choosedieanim and choosebeat pick from at random.
    /// </summary>
    private Action[] choosediestyle;
    private Action[] choosebeatstyle;
    /// <summary>
    /// Recomputed every Update from healthy, so a value written here directly is overwritten on the
    /// next frame.
    /// </summary>
    public float health = 100;
    public GameObject rightkickbutton;
    public GameObject leftkickbutton;
    public GameObject rightpunchbutton;
    public GameObject DownButton;
    public GameObject LeftButton;
    public GameObject RightButton;
    public GameObject UpButton;
    /// <summary>
    /// notdead turns false only once, on the first frame health reaches 0, so the death animation
    /// cannot replay.
    /// </summary>
    public bool notdead;
    /// <summary>
    /// letsfight becomes true when the lead-in ends and turns false on death.
    /// </summary>
    public bool letsfight;
    public Transform target;
    /// <summary>
    /// True while rekobeatlow or rekobeathigh is enabled. Every walk, jump, crouch, block and
    /// attack method refuses to act while it is set.
    /// </summary>
    private bool beat;
    public float enemyDistance;
    public AudioClip DoubleKickSnd;
    public AudioClip DoublePunchSnd;
    public AudioClip PunchSnd;
    public AudioClip KickSnd;
    public AudioClip BeatLowSnd;
    public AudioClip BeatHighSnd;
    public float x;
    public float y;
    public float w;
    public float h;
    /// <summary>
    /// Damage as a fraction of full health: 0 is unhurt, 0.25 gives health 75, and 1 or more gives
    /// 0.
    /// </summary>
    public float healthy;
    private float starttime;
    /// <summary>
    /// Length in seconds of the lead-in before the clock starts.
    /// </summary>
    private float starttimevalue = 5;
    public GameObject ProgressBar;

    public move ()
    {
        // The delegate arrays are built in the constructor because C# field initialisers cannot
        // refer to instance methods.
        choosediestyle = new Action[]{diefront, dieback, dieroll};
        choosebeatstyle = new Action[]{beatlow, beathigh};
    }

    public virtual void Start ()
    {
        // Resets all fight state, so every scene load starts a fresh round with the lead-in and
        // full health.
        blocking = false;
        starttime = starttimevalue;
        letsfight = false;
        timeleft = 0;
        // Animations play on the playeranim object, while movement, collision and sound use this
        // object.
        animCH = GameObject.FindWithTag("playeranim");
        target = GameObject.FindWithTag("enemy").transform;
        health = 100;
        healthy = 0;
        notdead = true;
        animCH.animation.Play("rekoidle");
        blockrightmove = false;
        crouching = false;
        blockleftmove = false;
        ismoving = false;
        checkcrouching = false;
        beat = false;
        rightkickbutton.active = true;
        leftkickbutton.active = true;
        rightpunchbutton.active = true;
        DownButton.active = true;
        LeftButton.active = true;
        RightButton.active = true;
        UpButton.active = true;
    }

    public virtual void Update ()
    {
        var controller = this.GetComponent<CharacterController>();
        // Lead-in trace: starttime starts at 5 and falls below 0 after 5 seconds of frames. From
        // then on timeleft drops from 60, and letsfight latches true while notdead holds.
        starttime -= Time.deltaTime;
        if (starttime > 0)
        {
            timeleft = totaltime;
        }
        else
        {
            // Math.Max stops the clock at exactly 0 rather than below it, which the level scripts'
            // timeout == 0 checks rely on.
            timeleft = Math.Max(timeleft - Time.deltaTime, 0);
            letsfight = letsfight || notdead;
        }
        // The cast truncates, so 59.7 seconds displays as 59.
        timeint = (int)timeleft;
        texttype.text = timeint.ToString();
        health = Math.Max(100 - healthy * 100, 0);
        if (health <= 0 && notdead)
        {
            // Clearing notdead and letsfight before the animation stops further actions and makes
            // this branch run only once.
            notdead = false;
            letsfight = false;
            choosedieanim();
        }
        // Positive while the enemy stands to the right; rightmove stops forward walking at 2
        // units.
        enemyDistance = target.position.x - this.transform.position.x;
        // Walk calls made since the previous Update become ismoving for the coming frame, then
        // checkmoving is cleared to collect the new frame's calls.
        ismoving = checkmoving;
        checkmoving = false;
        // blocking and beat mirror whether those clips are currently enabled on the animated
        // object.
        blocking = animCH.animation["rekoblock"].enabled;
        beat = animCH.animation["rekobeatlow"].enabled || animCH.animation["rekobeathigh"].enabled;
        // Gravity acts only in the air or while rising. With the defaults, a jump started at speed
        // 10 loses 5 per second and stops rising after about 2 seconds.
        if (!controller.isGrounded || moveDirection.y > 0)
        {
            moveDirection.y -= gravity * Time.deltaTime;
            controller.Move(moveDirection * Time.deltaTime);
        }
    }

    public virtual void leftmove ()
    {
        // Walking back is refused while dead, before the lead-in ends, during a hit, or while the
        // left wall trigger is touched.
        if (notdead == true && letsfight == true && !beat && !blockleftmove)
        {
            // Translate moves the transform directly by speed * deltaTime, 2 units per second by
            // default, outside the CharacterController's Move.
            this.transform.Translate(Vector3.left * speed * Time.deltaTime);
            var controller = this.GetComponent<CharacterController>();
            if (controller.isGrounded)
            {
                // Only grounded walking plays the walk clip and sets checkmoving, so a walk call
                // in the air moves the fighter without blocking attacks.
                animCH.animation.CrossFade("rekowalkbackward", speedy);
                animCH.animation["rekowalkbackward"].speed = 0.5f;
                checkmoving = true;
            }
        }
    }

    public virtual void rightmove ()
    {
        // Forward walking stops once enemyDistance is 2 or less, so the fighters cannot overlap.
        if (notdead == true && letsfight == true && !beat && !blockrightmove && !(enemyDistance <= 2))
        {
            this.transform.Translate(Vector3.right * speed * Time.deltaTime);
            var controller = this.GetComponent<CharacterController>();
            if (controller.isGrounded)
            {
                animCH.animation.CrossFade("rekowalkforward", speedy);
                animCH.animation["rekowalkforward"].speed = 0.5f;
                checkmoving = true;
            }
        }
    }

    public virtual void jumpmove ()
    {
        // Jumping requires the fighter to be alive, in the fight, not being hit and grounded.
        if (notdead && (letsfight == true && !beat))
        {
            var controller = this.GetComponent<CharacterController>();
            if (controller.isGrounded)
            {
                // The jump animation plays only if the controller reports an upward speed above 1;
                // Update brings the fighter down again.
                moveDirection.y = jumpSpeed;
                // The jump only starts here: one frame of gravity is taken off jumpSpeed, 10 by
                // default, and one Move step is made.
                moveDirection.y -= gravity * Time.deltaTime;
                controller.Move(moveDirection * Time.deltaTime);
                if (!(controller.velocity.y <= 1))
                {
                    animCH.animation.Play("rekojump");
                    animCH.animation["rekojump"].speed = 0.5f;
                    new WaitForSeconds(1.5f);
                }
            }
        }
    }

    public virtual void rightpunch ()
    {
        if (letsfight == true)
        {
            var controller = this.GetComponent<CharacterController>();
            if (!beat && !ismoving)
            {
                // An airborne punch plays the jump punch. A grounded one plays the crouch punch
                // while rekocrouch is enabled, otherwise the standing punch.
                if (!controller.isGrounded)
                {
                    animCH.animation.Play("rekojumppunch");
                    animCH.animation["rekojumppunch"].speed = 0.5f;
                    this.audio.PlayOneShot(PunchSnd);
                    new WaitForSeconds(1);
                }
                if (controller.isGrounded)
                {
                    if (animCH.animation["rekocrouch"].enabled == true)
                    {
                        animCH.animation.Play("rekocrouchpunch");
                        animCH.animation["rekocrouchpunch"].speed = 0.5f;
                        this.audio.PlayOneShot(PunchSnd);
                    }
                    else
                    {
                        animCH.animation.Play("rekorightpunch");
                        this.audio.PlayOneShot(PunchSnd);
                        new WaitForSeconds(1);
                    }
                }
            }
        }
    }

    public virtual void leftpunch ()
    {
        if (letsfight == true)
        {
            var controller = this.GetComponent<CharacterController>();
            if (!beat && !ismoving)
            {
                // Same branching as rightpunch, with rekoleftpunch as the standing clip.
                if (!controller.isGrounded)
                {
                    animCH.animation.Play("rekojumppunch");
                    animCH.animation["rekojumppunch"].speed = 0.5f;
                    this.audio.PlayOneShot(PunchSnd);
                    new WaitForSeconds(1);
                }
                if (controller.isGrounded)
                {
                    if (animCH.animation["rekocrouch"].enabled == true)
                    {
                        animCH.animation.Play("rekocrouchpunch");
                        animCH.animation["rekocrouchpunch"].speed = 0.5f;
                        this.audio.PlayOneShot(PunchSnd);
                    }
                    else
                    {
                        animCH.animation.Play("rekoleftpunch");
                        this.audio.PlayOneShot(PunchSnd);
                        new WaitForSeconds(1);
                    }
                }
            }
        }
    }

    public virtual void leftkick ()
    {
        if (letsfight == true)
        {
            var controller = this.GetComponent<CharacterController>();
            if (!beat && !ismoving)
            {
                // Kicks pick a crouch, standing or jump clip from grounding and from whether
                // rekocrouch is enabled. Playback speed varies by clip.
                if (controller.isGrounded)
                {
                    if (animCH.animation["rekocrouch"].enabled == true)
                    {
                        animCH.animation.Play("rekocrouchleftkick");
                        animCH.animation["rekocrouchleftkick"].speed = 0.5f;
                        this.audio.PlayOneShot(KickSnd);
                    }
                    else
                    {
                        animCH.animation.Play("rekoleftkick");
                        animCH.animation["rekoleftkick"].speed = 0.8f;
                        this.audio.PlayOneShot(KickSnd);
                    }
                }
                else if (!controller.isGrounded)
                {
                    animCH.animation.Play("rekoleftjumpkick");
                    animCH.animation["rekoleftjumpkick"].speed = 0.5f;
                    this.audio.PlayOneShot(KickSnd);
                }
            }
        }
    }

    public virtual void rightkick ()
    {
        if (letsfight == true)
        {
            var controller = this.GetComponent<CharacterController>();
            if (!beat && !ismoving)
            {
                if (controller.isGrounded)
                {
                    if (animCH.animation["rekocrouch"].enabled == true)
                    {
                        animCH.animation.Play("rekocrouchrightkick");
                        animCH.animation["rekocrouchrightkick"].speed = 0.7f;
                        this.audio.PlayOneShot(KickSnd);
                    }
                    else
                    {
                        animCH.animation.Play("rekorightkick");
                        animCH.animation["rekorightkick"].speed = 0.7f;
                        this.audio.PlayOneShot(KickSnd);
                    }
                }
                else if (!controller.isGrounded)
                {
                    animCH.animation.Play("rekorightjumpkick");
                    animCH.animation["rekorightjumpkick"].speed = 0.5f;
                    this.audio.PlayOneShot(KickSnd);
                }
            }
        }
    }

    public virtual void crouch ()
    {
        if (notdead == true && letsfight == true && !beat)
        {
            var controller = this.GetComponent<CharacterController>();
            if (controller.isGrounded == true)
            {
                checkcrouching = true;
                animCH.animation.CrossFade("rekocrouch");
                animCH.animation["rekocrouch"].speed = 0.1f;
            }
            // Attacks choose their crouch variants from whether the rekocrouch clip is enabled,
            // not from checkcrouching.
            if (animCH.animation["rekocrouch"].enabled == true)
            {
                checkcrouching = true;
            }
        }
    }

    public virtual void OnTriggerEnter (Collider col)
    {
        // A wall trigger blocks walking further in its direction until OnTriggerExit clears the
        // flag. The two walls are tracked separately.
        if (col.gameObject.tag == "rightWall")
        {
            blockrightmove = true;
        }
        if (col.gameObject.tag == "leftWall")
        {
            blockleftmove = true;
        }
    }

    public virtual void OnTriggerExit (Collider col)
    {
        if (col.gameObject.tag == "rightWall")
        {
            blockrightmove = false;
        }
        if (col.gameObject.tag == "leftWall")
        {
            blockleftmove = false;
        }
    }

    public virtual void doublepunch ()
    {
        if (letsfight == true)
        {
            var controller = this.GetComponent<CharacterController>();
            if (!beat && !ismoving)
            {
                // On the ground this plays the standing double punch, in the air the jump version,
                // both with DoublePunchSnd.
                if (controller.isGrounded)
                {
                    animCH.animation.Play("rekodoublepunch");
                    animCH.animation["rekodoublepunch"].speed = 0.5f;
                    this.audio.PlayOneShot(DoublePunchSnd);
                    new WaitForSeconds(1);
                }
                else if (!controller.isGrounded)
                {
                    animCH.animation.Play("rekojumppunchdouble");
                    animCH.animation["rekojumppunchdouble"].speed = 0.5f;
                    this.audio.PlayOneShot(DoublePunchSnd);
                }
            }
        }
    }

    public virtual void doublekick ()
    {
        if (letsfight == true)
        {
            var controller = this.GetComponent<CharacterController>();
            if (!beat && !ismoving)
            {
                if (controller.isGrounded)
                {
                    animCH.animation.Play("rekodoublekick");
                    animCH.animation["rekodoublekick"].speed = 0.4f;
                    this.audio.PlayOneShot(DoubleKickSnd);
                    new WaitForSeconds(1);
                }
                else if (!controller.isGrounded)
                {
                    animCH.animation.Play("rekojumpkickdouble");
                    animCH.animation["rekojumpkickdouble"].speed = 0.5f;
                    this.audio.PlayOneShot(DoubleKickSnd);
                }
            }
        }
    }

    public virtual void block ()
    {
        if (letsfight == true)
        {
            var controller = this.GetComponent<CharacterController>();
            // Blocking is allowed only on the ground. Update then reports blocking from whether
            // the rekoblock clip is enabled.
            if (!beat && !ismoving && controller.isGrounded)
            {
                animCH.animation.Play("rekoblock");
                animCH.animation["rekoblock"].speed = 0.3f;
                checkcrouching = true;
            }
        }
    }

    public virtual void diefront ()
    {
        // Plays the fall, then crossfades over 1.6 seconds into a pose clip running at 0.01 speed,
        // so the fighter stays nearly still. dieback and dieroll follow the same pattern.
        animCH.animation.Play("rekodiefront");
        animCH.animation["rekodiefront"].speed = 0.5f;
        animCH.animation.CrossFade("rekodieposefront", 1.6f);
        animCH.animation["rekodieposefront"].speed = 0.01f;
    }

    public virtual void dieback ()
    {
        animCH.animation.Play("rekodieback");
        animCH.animation["rekodieback"].speed = 0.5f;
        animCH.animation.CrossFade("rekodieposeback", 1.6f);
        animCH.animation["rekodieposeback"].speed = 0.01f;
    }

    public virtual void dieroll ()
    {
        animCH.animation.Play("rekodieroll");
        animCH.animation["rekodieroll"].speed = 0.5f;
        animCH.animation.CrossFade("rekodieposeroll", 1.6f);
        animCH.animation["rekodieposeroll"].speed = 0.01f;
    }

    public virtual void choosedieanim ()
    {
        // Random.Range with int bounds excludes the upper bound, so the index is 0, 1 or 2 for the
        // three death styles.
        this.choosediestyle[UnityEngine.Random.Range(0, this.choosediestyle.Length)]();
    }

    public virtual void choosebeat ()
    {
        // Picks index 0 or 1, beatlow or beathigh. While either clip is enabled, Update sets beat
        // and the action methods refuse input.
        this.choosebeatstyle[UnityEngine.Random.Range(0, this.choosebeatstyle.Length)]();
    }

    public virtual void beatlow ()
    {
        animCH.animation.Play("rekobeatlow");
        animCH.animation["rekobeatlow"].speed = 0.5f;
        this.audio.PlayOneShot(BeatLowSnd);
    }

    public virtual void beathigh ()
    {
        animCH.animation.Play("rekobeathigh");
        animCH.animation["rekobeathigh"].speed = 0.5f;
        this.audio.PlayOneShot(BeatHighSnd);
    }
	
}
