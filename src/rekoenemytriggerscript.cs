/*
 * Turns contact from the player's hand and leg colliders into damage on the fighter driven by
 * rekoenemyscript2. Start finds that fighter by the "enemy" tag and the player's animation object
 * by "playeranim". A hit counts only while the fighter is alive and not blocking, and its size
 * depends on which player attack clip is enabled at contact. Solid collisions with the same tags
 * only place and fire particle emitters.
 */
using System;
using UnityEngine;

[Serializable]
public class rekoenemytriggerscript : MonoBehaviour
{
	public GameObject playerCH;

	public GameObject playeranim;

	public ParticleEmitter plyhit;

	public ParticleEmitter plyhit2;

	public virtual void Start()
	{
		playerCH = GameObject.FindWithTag("enemy");
		playeranim = GameObject.FindWithTag("playeranim");
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		// Checks clips in order and applies only the first match: single punches add 0.015 (1.5
		// health), double punches 0.025 (2.5), the jump punch 0.02 (2); contact with none of these
		// enabled does nothing.
		if (col.gameObject.tag == "playerhand" && playerCH.GetComponent<rekoenemyscript2>().notdead && !playerCH.GetComponent<rekoenemyscript2>().blocking)
		{
			if (playeranim.animation["rekorightpunch"].enabled || playeranim.animation["rekoleftpunch"].enabled || playeranim.animation["rekocrouchpunch"].enabled)
			{
				playerCH.GetComponent<rekoenemyscript2>().healthy += 0.015f;
				playerCH.GetComponent<rekoenemyscript2>().choosebeat();
			}
			else if (playeranim.animation["rekodoublepunch"].enabled || playeranim.animation["rekojumppunchdouble"].enabled)
			{
				playerCH.GetComponent<rekoenemyscript2>().healthy += 0.025f;
				playerCH.GetComponent<rekoenemyscript2>().choosebeat();
			}
			else if (playeranim.animation["rekojumppunch"].enabled)
			{
				playerCH.GetComponent<rekoenemyscript2>().healthy += 0.02f;
				playerCH.GetComponent<rekoenemyscript2>().choosebeat();
			}
		}
		// Kicks use the same three sizes; a kick clip during hand contact, or a punch clip during
		// leg contact, deals no damage.
		if (col.gameObject.tag == "playerleg" && playerCH.GetComponent<rekoenemyscript2>().notdead && !playerCH.GetComponent<rekoenemyscript2>().blocking)
		{
			if (playeranim.animation["rekocrouchleftkick"].enabled || playeranim.animation["rekocrouchrightkick"].enabled || playeranim.animation["rekorightkick"].enabled || playeranim.animation["rekoleftkick"].enabled)
			{
				playerCH.GetComponent<rekoenemyscript2>().healthy += 0.015f;
				playerCH.GetComponent<rekoenemyscript2>().choosebeat();
			}
			else if (playeranim.animation["rekodoublekick"].enabled || playeranim.animation["rekojumpkickdouble"].enabled)
			{
				playerCH.GetComponent<rekoenemyscript2>().healthy += 0.025f;
				playerCH.GetComponent<rekoenemyscript2>().choosebeat();
			}
			else if (playeranim.animation["rekoleftjumpkick"].enabled || playeranim.animation["rekorightjumpkick"].enabled)
			{
				playerCH.GetComponent<rekoenemyscript2>().healthy += 0.02f;
				playerCH.GetComponent<rekoenemyscript2>().choosebeat();
			}
		}
	}

	public virtual void OnCollisionEnter(Collision col)
	{
		// The first contact point positions the emitter; an unassigned emitter skips the effect.
		Vector3 point = col.contacts[0].point;
		if (col.gameObject.tag == "playerhand" && plyhit != null)
		{
			plyhit.transform.position = point;
			plyhit.Emit();
		}
		if (col.gameObject.tag == "playerleg" && plyhit2 != null)
		{
			plyhit2.transform.position = point;
			plyhit2.Emit();
		}
	}
}
