using System;
using UnityEngine;

/// <summary>
/// Sits on the enemy body; a touch from the player's hand or leg while a player attack clip is
/// enabled adds to healthy on rekoenemyscript2.
/// </summary>
[Serializable]
public class rekoenemytriggerscript : MonoBehaviour
{
	public GameObject playerCH;

	public GameObject playeranim;

	public ParticleEmitter plyhit;

	public ParticleEmitter plyhit2;

	public virtual void Start()
	{
		// playerCH here holds the object tagged "enemy", since damage is applied to the enemy
		// script.
		playerCH = global::UnityEngine.GameObject.FindWithTag("enemy");
		playeranim = global::UnityEngine.GameObject.FindWithTag("playeranim");
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		bool flag = true;
		// No damage while the enemy is dead or blocking; the first matching clip in each chain
		// decides the amount, so only one rise happens per touch.
		if (((Component)col).gameObject.tag == "playerhand" && ((rekoenemyscript2)playerCH.GetComponent(typeof(rekoenemyscript2))).notdead && !((rekoenemyscript2)playerCH.GetComponent(typeof(rekoenemyscript2))).blocking)
		{
			// Single punches add 0.015, double punches 0.025 and a jump punch 0.02.
			if (playeranim.animation["rekorightpunch"].enabled == flag || playeranim.animation["rekoleftpunch"].enabled == flag || playeranim.animation["rekocrouchpunch"].enabled == flag)
			{
				((rekoenemyscript2)playerCH.GetComponent(typeof(rekoenemyscript2))).healthy += 0.015f;
				((rekoenemyscript2)playerCH.GetComponent(typeof(rekoenemyscript2))).choosebeat();
			}
			else if (flag == playeranim.animation["rekodoublepunch"].enabled || flag == playeranim.animation["rekojumppunchdouble"].enabled)
			{
				((rekoenemyscript2)playerCH.GetComponent(typeof(rekoenemyscript2))).healthy += 0.025f;
				((rekoenemyscript2)playerCH.GetComponent(typeof(rekoenemyscript2))).choosebeat();
			}
			else if (flag == playeranim.animation["rekojumppunch"].enabled)
			{
				((rekoenemyscript2)playerCH.GetComponent(typeof(rekoenemyscript2))).healthy += 0.02f;
				((rekoenemyscript2)playerCH.GetComponent(typeof(rekoenemyscript2))).choosebeat();
			}
		}
		if (((Component)col).gameObject.tag == "playerleg" && ((rekoenemyscript2)playerCH.GetComponent(typeof(rekoenemyscript2))).notdead && !((rekoenemyscript2)playerCH.GetComponent(typeof(rekoenemyscript2))).blocking)
		{
			// Kicks use the same amounts: single 0.015, double 0.025, jump kicks 0.02.
			if (playeranim.animation["rekocrouchleftkick"].enabled == flag || playeranim.animation["rekocrouchrightkick"].enabled == flag || playeranim.animation["rekorightkick"].enabled == flag || playeranim.animation["rekoleftkick"].enabled == flag)
			{
				((rekoenemyscript2)playerCH.GetComponent(typeof(rekoenemyscript2))).healthy += 0.015f;
				((rekoenemyscript2)playerCH.GetComponent(typeof(rekoenemyscript2))).choosebeat();
			}
			else if (flag == playeranim.animation["rekodoublekick"].enabled || flag == playeranim.animation["rekojumpkickdouble"].enabled)
			{
				((rekoenemyscript2)playerCH.GetComponent(typeof(rekoenemyscript2))).healthy += 0.025f;
				((rekoenemyscript2)playerCH.GetComponent(typeof(rekoenemyscript2))).choosebeat();
			}
			else if (flag == playeranim.animation["rekoleftjumpkick"].enabled || flag == playeranim.animation["rekorightjumpkick"].enabled)
			{
				((rekoenemyscript2)playerCH.GetComponent(typeof(rekoenemyscript2))).healthy += 0.02f;
				((rekoenemyscript2)playerCH.GetComponent(typeof(rekoenemyscript2))).choosebeat();
			}
		}
	}

	public virtual void OnCollisionEnter(Collision col)
	{
		// Only the first contact point places the particle burst; contacts is assumed not to be
		// empty.
		Vector3 point = col.contacts[0].point;
		if (col.gameObject.tag == "playerhand" && plyhit != null)
		{
			((Component)plyhit).transform.position = point;
			plyhit.Emit();
		}
		if (col.gameObject.tag == "playerleg" && plyhit2 != null)
		{
			((Component)plyhit2).transform.position = point;
			plyhit2.Emit();
		}
	}
}
