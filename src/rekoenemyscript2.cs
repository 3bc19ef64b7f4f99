/*
 * Drives a computer-controlled fighter. After a five-second countdown it picks an action every
 * frame: it walks toward its target while more than 2 units away on x, and otherwise chooses from
 * a weighted list of attacks, blocks and steps once no animation is playing. Damage comes from
 * outside through the public healthy field, which Update turns into health and, at zero, into one
 * of three death animations. Each action plays a clip on the separate animCH object and may set
 * moveDirection.y, which Update's gravity step then applies through the CharacterController. Wall
 * triggers set flags that stop the walk steps, and choosebeat is the hit reaction other scripts
 * call.
 */
using System;
using UnityEngine;

[Serializable]
public class rekoenemyscript2 : MonoBehaviour
{
	/// <summary>
	/// Copies whether the rekoblock clip is enabled; it is rewritten every Update and read by
	/// rekoenemytriggerscript to ignore hits while blocking.
	/// </summary>
	public bool blocking = false;

	private float timeleft = 0f;

	public float totaltime = 60f;

	private int timeint;

	/// <summary>
	/// Accumulated damage as a fraction, raised by rekoenemytriggerscript: each 0.01 removes one
	/// health point, so 0.25 gives health 75 and anything from 1 up gives 0.
	/// </summary>
	public float healthy = 0f;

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

	public float enemyDistance;

	/// <summary>
	/// Derived from healthy every Update, so the 100 set in Start only lasts until the first frame.
	/// </summary>
	public float health = 100f;

	/// <summary>
	/// Only the y component is used: jump actions set it and Update's gravity step integrates it.
	/// </summary>
	private Vector3 moveDirection = Vector3.zero;

	public float Speed = 4f;

	public float jumpSpeed = 10f;

	public float gravity = 20f;

	public Transform target;

	public GameObject animCH;

	private Action[] choosediestyle;

	public float dist1;

	/// <summary>
	/// Latches true once the countdown ends while alive; only choosedieanim turns it off, and after
	/// that notdead keeps it off.
	/// </summary>
	public bool letsfight;

	public bool notdead;

	private Action[] closeactions;

	private Action[] movement;

	private bool blockrightmove;

	private bool blockleftmove;

	private Action[] choosebeatstyle;

	private bool beat = false;

	private float starttime;

	/// <summary>
	/// Seconds of countdown before the fighter starts acting.
	/// </summary>
	private float starttimevalue = 5f;

	public GameObject ProgressBar;

	/// <summary>
	/// Builds the action tables here because a field initializer cannot refer to instance methods.
	/// Picks are uniform over entries, so repeats act as weights: in the 32-entry closeactions,
	/// block appears 5 times (5/32) and doublekick 4 times (1/8).
	/// </summary>
	public rekoenemyscript2()
	{
		choosediestyle = new Action[]
		{
			diefront,
			dieback,
			dieroll
		};
		closeactions = new Action[]
		{
			block,
			backmove,
			block,
			block,
			block,
			block,
			jumppunchdouble,
			leftjumpkick,
			doublekick,
			doublekick,
			doublekick,
			rightjumpkick,
			jumpkickdouble,
			crouchpunch,
			doublekick,
			doublepunch,
			rightjumpkickpunch,
			rightkick,
			leftkick,
			leftpunch,
			rightpunch,
			followtarget,
			backmove,
			rekoidle,
			jumppunchdouble,
			leftjumpkick,
			rightjumpkick,
			jumpkickdouble,
			jumppunch,
			crouchleftkick,
			leftjumpkickpunch,
			crouchrightkick
		};
		movement = new Action[]
		{
			followtarget
		};
		choosebeatstyle = new Action[]
		{
			beatlow,
			beathigh
		};
	}

	public virtual void Start()
	{
		// Resets the countdown and all fight state; target needs a "player"-tagged object, since
		// its transform is read at once.
		starttime = starttimevalue;
		blocking = false;
		timeleft = 0f;
		animCH = GameObject.FindWithTag("enemyanim");
		target = GameObject.FindWithTag("player").transform;
		health = 100f;
		healthy = 0f;
		letsfight = false;
		notdead = true;
		blockrightmove = false;
		blockleftmove = false;
		beat = false;
	}

	public virtual void Update()
	{
		var controller = GetComponent<CharacterController>();
		starttime -= Time.deltaTime;
		// starttime keeps falling below 0, so notdead is what stops the fight from restarting
		// after death.
		letsfight = letsfight || (starttime <= 0f && notdead);
		// Example: healthy 0.3 gives 100 - 30 = 70; Math.Max clamps overkill to 0.
		health = Math.Max(100f - healthy * 100f, 0f);
		// notdead makes the death animation start only once.
		if (health <= 0f && notdead)
		{
			choosedieanim();
		}
		// Signed, not absolute: values at or below 2, including negative ones, fall through to the
		// close-range branch.
		enemyDistance = transform.position.x - target.position.x;
		blocking = animCH.animation["rekoblock"].enabled;
		if (letsfight && enemyDistance > 2f)
		{
			// movement holds only followtarget, so this always walks forward.
			movement[UnityEngine.Random.Range(0, movement.Length)]();
		}
		else if (letsfight && !animCH.animation.isPlaying)
		{
			// Runs only when animCH plays nothing, so a running attack or block is not cut short
			// by a new pick.
			closeactions[UnityEngine.Random.Range(0, closeactions.Length)]();
		}
		// Gravity runs while airborne or rising; a jump action called earlier in this same frame
		// has set y positive, so the jump starts moving at once. Example with jumpSpeed 10,
		// gravity 20 and a 0.02 s frame: the action leaves 9.6, this step leaves 9.2 and moves up
		// 0.184.
		if (!controller.isGrounded || moveDirection.y > 0f)
		{
			moveDirection.y -= gravity * Time.deltaTime;
			controller.Move(moveDirection * Time.deltaTime);
		}
	}

	/// <summary>
	/// Plays idle at 0.3 speed only when grounded; rightpunch requires this clip to be enabled.
	/// </summary>
	public virtual void rekoidle()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			animCH.animation.Play("rekoidle");
			animCH.animation["rekoidle"].speed = 0.3f;
		}
	}

	/// <summary>
	/// Clears both flags before picking a death style so Update neither acts nor re-enters death on
	/// later frames.
	/// </summary>
	public virtual void choosedieanim()
	{
		letsfight = false;
		notdead = false;
		choosediestyle[UnityEngine.Random.Range(0, choosediestyle.Length)]();
	}

	/// <summary>
	/// Plays the fall at half speed, then cross-fades over 1.6 s into a pose slowed to 0.01 so the
	/// body stays nearly still; diefront and dieroll do the same with their own clips.
	/// </summary>
	public virtual void dieback()
	{
		animCH.animation.Play("rekodieback");
		animCH.animation["rekodieback"].speed = 0.5f;
		animCH.animation.CrossFade("rekodieposeback", 1.6f);
		animCH.animation["rekodieposeback"].speed = 0.01f;
	}

	public virtual void diefront()
	{
		animCH.animation.Play("rekodiefront");
		animCH.animation["rekodiefront"].speed = 0.5f;
		animCH.animation.CrossFade("rekodieposefront", 1.6f);
		animCH.animation["rekodieposefront"].speed = 0.01f;
	}

	public virtual void dieroll()
	{
		animCH.animation.Play("rekodieroll");
		animCH.animation["rekodieroll"].speed = 0.5f;
		animCH.animation.CrossFade("rekodieposeroll", 1.6f);
		animCH.animation["rekodieposeroll"].speed = 0.01f;
	}

	/// <summary>
	/// Only plays the block animation; Update sets the blocking flag that trigger scripts check
	/// while it plays.
	/// </summary>
	public virtual void block()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			animCH.animation.Play("rekoblock");
			animCH.animation["rekoblock"].speed = 0.3f;
		}
	}

	public virtual void doublekick()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			animCH.animation.Play("rekodoublekick");
			audio.PlayOneShot(DoubleKickSnd);
		}
	}

	public virtual void doublepunch()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			animCH.animation.Play("rekodoublepunch");
			animCH.animation["rekodoublepunch"].speed = 0.5f;
			audio.PlayOneShot(DoublePunchSnd);
		}
	}

	/// <summary>
	/// Unlike the other grounded attacks it also needs the idle clip enabled, so it cannot replace
	/// another playing animation.
	/// </summary>
	public virtual void rightpunch()
	{
		var controller = GetComponent<CharacterController>();
		if (animCH.animation["rekoidle"].enabled && controller.isGrounded)
		{
			animCH.animation.Play("rekorightpunch");
			audio.PlayOneShot(PunchSnd);
		}
	}

	public virtual void leftpunch()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			animCH.animation.Play("rekoleftpunch");
			audio.PlayOneShot(PunchSnd);
		}
	}

	public virtual void rightkick()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			animCH.animation.Play("rekorightkick");
			animCH.animation["rekorightkick"].speed = 0.7f;
			audio.PlayOneShot(KickSnd);
		}
	}

	public virtual void leftkick()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			animCH.animation.Play("rekoleftkick");
			animCH.animation["rekoleftkick"].speed = 0.8f;
			audio.PlayOneShot(KickSnd);
		}
	}

	/// <summary>
	/// Plays only while airborne, the opposite gate from the grounded kicks.
	/// </summary>
	public virtual void jumprightkick()
	{
		var controller = GetComponent<CharacterController>();
		if (!controller.isGrounded)
		{
			animCH.animation.Play("rekorightjumpkick");
			animCH.animation["rekorightjumpkick"].speed = 0.5f;
			audio.PlayOneShot(KickSnd);
		}
	}

	public virtual void jumpleftkick()
	{
		var controller = GetComponent<CharacterController>();
		if (!controller.isGrounded)
		{
			animCH.animation.Play("rekoleftjumpkick");
			animCH.animation["rekoleftjumpkick"].speed = 0.5f;
			audio.PlayOneShot(KickSnd);
		}
	}

	/// <summary>
	/// Steps back 5 units per second in local space; a rightWall trigger stops it.
	/// </summary>
	public virtual void backmove()
	{
		if (!blockrightmove)
		{
			transform.Translate(-Vector3.forward * 5f * Time.deltaTime);
			animCH.animation.CrossFade("rekowalkbackward", 0.03f);
			animCH.animation["rekowalkbackward"].speed = 0.5f;
		}
	}

	/// <summary>
	/// Walks forward at Speed units per second in local space; a leftWall trigger stops it, which
	/// also stalls Update's approach branch.
	/// </summary>
	public virtual void followtarget()
	{
		if (!blockleftmove)
		{
			transform.Translate(Vector3.forward * Speed * Time.deltaTime);
			animCH.animation.CrossFade("rekowalkforward", 0.03f);
			animCH.animation["rekowalkforward"].speed = 0.5f;
		}
	}

	/// <summary>
	/// Starts the same jump as jumppunch but plays clips and sounds only if the controller is
	/// already rising faster than 1 unit per second; the punch clip then cross-fades into the left
	/// jump kick over 0.3 s.
	/// </summary>
	public virtual void leftjumpkickpunch()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			moveDirection.y = jumpSpeed;
			moveDirection.y -= gravity * Time.deltaTime;
			if (!(controller.velocity.y <= 1f))
			{
				animCH.animation.Play("rekojumppunch");
				animCH.animation["rekojumppunch"].speed = 0.5f;
				animCH.animation.CrossFade("rekoleftjumpkick", 0.3f);
				animCH.animation["rekoleftjumpkick"].speed = 0.5f;
				audio.PlayOneShot(KickSnd);
				audio.PlayOneShot(PunchSnd);
			}
		}
	}

	public virtual void rightjumpkickpunch()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			moveDirection.y = jumpSpeed;
			moveDirection.y -= gravity * Time.deltaTime;
			if (!(controller.velocity.y <= 1f))
			{
				animCH.animation.Play("rekojumppunch");
				animCH.animation["rekojumppunch"].speed = 0.5f;
				animCH.animation.CrossFade("rekorightjumpkick", 0.3f);
				animCH.animation["rekorightjumpkick"].speed = 0.5f;
				audio.PlayOneShot(KickSnd);
				audio.PlayOneShot(PunchSnd);
			}
		}
	}

	/// <summary>
	/// Jump attacks share one pattern: set y to jumpSpeed minus one frame of gravity, then play the
	/// clip at half speed; Update's gravity step does the moving.
	/// </summary>
	public virtual void jumppunchdouble()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			moveDirection.y = jumpSpeed;
			moveDirection.y -= gravity * Time.deltaTime;
			animCH.animation.Play("rekojumppunchdouble");
			animCH.animation["rekojumppunchdouble"].speed = 0.5f;
			audio.PlayOneShot(DoublePunchSnd);
		}
	}

	public virtual void jumpkickdouble()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			moveDirection.y = jumpSpeed;
			moveDirection.y -= gravity * Time.deltaTime;
			animCH.animation.Play("rekojumpkickdouble");
			animCH.animation["rekojumpkickdouble"].speed = 0.5f;
			audio.PlayOneShot(DoubleKickSnd);
		}
	}

	public virtual void crouchrightkick()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			animCH.animation.Play("rekocrouchrightkick");
			animCH.animation["rekocrouchrightkick"].speed = 0.7f;
			audio.PlayOneShot(KickSnd);
		}
	}

	public virtual void crouchleftkick()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			animCH.animation.Play("rekocrouchleftkick");
			animCH.animation["rekocrouchleftkick"].speed = 0.5f;
			audio.PlayOneShot(KickSnd);
		}
	}

	public virtual void crouchpunch()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			animCH.animation.Play("rekocrouchpunch");
			animCH.animation["rekocrouchpunch"].speed = 0.5f;
			audio.PlayOneShot(PunchSnd);
		}
	}

	public virtual void jumppunch()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			moveDirection.y = jumpSpeed;
			moveDirection.y -= gravity * Time.deltaTime;
			animCH.animation.Play("rekojumppunch");
			animCH.animation["rekojumppunch"].speed = 0.5f;
			audio.PlayOneShot(PunchSnd);
		}
	}

	public virtual void rightjumpkick()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			moveDirection.y = jumpSpeed;
			moveDirection.y -= gravity * Time.deltaTime;
			animCH.animation.Play("rekorightjumpkick");
			animCH.animation["rekorightjumpkick"].speed = 0.5f;
			audio.PlayOneShot(KickSnd);
		}
	}

	public virtual void leftjumpkick()
	{
		var controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			moveDirection.y = jumpSpeed;
			moveDirection.y -= gravity * Time.deltaTime;
			animCH.animation.Play("rekoleftjumpkick");
			animCH.animation["rekoleftjumpkick"].speed = 0.5f;
			audio.PlayOneShot(KickSnd);
		}
	}

	/// <summary>
	/// Walls act as trigger volumes; each flag stays set until OnTriggerExit sees the same tag.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "rightWall")
		{
			blockrightmove = true;
		}
		if (col.gameObject.tag == "leftWall")
		{
			blockleftmove = true;
		}
	}

	public virtual void OnTriggerExit(Collider col)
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

	/// <summary>
	/// Hit reaction called by the trigger scripts after damage; low and high have equal chance.
	/// </summary>
	public virtual void choosebeat()
	{
		choosebeatstyle[UnityEngine.Random.Range(0, choosebeatstyle.Length)]();
	}

	public virtual void beatlow()
	{
		animCH.animation.Play("rekobeatlow");
		animCH.animation["rekobeatlow"].speed = 0.5f;
		audio.PlayOneShot(BeatLowSnd);
	}

	public virtual void beathigh()
	{
		animCH.animation.Play("rekobeathigh");
		animCH.animation["rekobeathigh"].speed = 0.5f;
		audio.PlayOneShot(BeatHighSnd);
	}
}
