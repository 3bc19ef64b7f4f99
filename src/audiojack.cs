/*
 * Plays hit and death sounds for a character. Each public method checks whether any of a fixed set
 * of named legacy Animation states on playeranim is enabled, and if so plays its clip once through
 * this object's AudioSource.
 */
using UnityEngine;

public class audiojack : MonoBehaviour {

	public GameObject playeranim;
	public AudioClip punchsound; 
	public AudioClip kicksound; 
	public AudioClip beatsound; 
	public AudioClip deadsound; 

	public void punchsnd(){
		// isplay is always true, so each test is just whether the state is enabled.
		bool isplay = true;
		// The || stops at the first enabled state, but every state it reaches must exist on the
		// Animation, since .enabled is read on each one.
		if(playeranim.animation["rekorightpunch"].enabled == isplay
		   ||playeranim.animation["rekoleftpunch"].enabled == isplay
		   ||playeranim.animation["rekocrouchpunch"].enabled == isplay
		   ||playeranim.animation["rekodoublepunch"].enabled == isplay
		   ||playeranim.animation["rekojumppunchdouble"].enabled == isplay
		   ||playeranim.animation["rekojumppunch"].enabled == isplay)
			audio.PlayOneShot(punchsound);

	}

	public void kicksnd () {
		bool isplay = true;
		if(playeranim.animation["rekocrouchleftkick"].enabled == isplay
		   ||playeranim.animation["rekocrouchrightkick"].enabled == isplay
		   ||playeranim.animation["rekorightkick"].enabled == isplay
		   ||playeranim.animation["rekoleftkick"].enabled == isplay
		   ||playeranim.animation["rekodoublekick"].enabled == isplay
		   ||playeranim.animation["rekojumpkickdouble"].enabled == isplay
		   ||playeranim.animation["rekoleftjumpkick"].enabled == isplay
		   ||playeranim.animation["rekorightjumpkick"].enabled == isplay)

			audio.PlayOneShot(kicksound);
	}
	public void beatsnd () {
		bool isplay = true;

		if(playeranim.animation["rekobeatlow"].enabled == isplay
		   ||playeranim.animation["rekobeathigh"].enabled == isplay)
			audio.PlayOneShot(beatsound);
	}

	public void deadsnd () {
		bool isplay = true;

		if(playeranim.animation["rekodieroll"].enabled == isplay
		   ||playeranim.animation["rekodiefront"].enabled == isplay
		   ||playeranim.animation["rekodieback"].enabled == isplay)

		audio.PlayOneShot(deadsound);
	}

	public void Main () {
	
	}
}
