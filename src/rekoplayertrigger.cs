using System;
using UnityEngine;

/// <summary>
/// Mirror of the enemy trigger for the player: enemy hand or leg hits add to healthy on the move
/// component with the same amounts.
/// </summary>
[Serializable]
public class rekoplayertrigger : MonoBehaviour
{
	public GameObject playerCH;

	public GameObject enemyanim;

	public virtual void Start()
	{
		playerCH = global::UnityEngine.GameObject.FindWithTag("player");
		enemyanim = global::UnityEngine.GameObject.FindWithTag("enemyanim");
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		bool flag = true;
		// Damage is skipped while the player is dead or blocking, as on the enemy side.
		if (((Component)col).gameObject.tag == "enemyhand" && ((move)playerCH.GetComponent(typeof(move))).notdead && !((move)playerCH.GetComponent(typeof(move))).blocking)
		{
			// The checks read clips on the enemy Animation found by the "enemyanim" tag, so they
			// only match while an enemy attack clip is enabled.
			if (enemyanim.animation["rekorightpunch"].enabled == flag || enemyanim.animation["rekoleftpunch"].enabled == flag || enemyanim.animation["rekocrouchpunch"].enabled == flag)
			{
				((move)playerCH.GetComponent(typeof(move))).healthy += 0.015f;
				((move)playerCH.GetComponent(typeof(move))).choosebeat();
			}
			else if (flag == enemyanim.animation["rekodoublepunch"].enabled || flag == enemyanim.animation["rekojumppunchdouble"].enabled)
			{
				((move)playerCH.GetComponent(typeof(move))).healthy += 0.025f;
				((move)playerCH.GetComponent(typeof(move))).choosebeat();
			}
			else if (flag == enemyanim.animation["rekojumppunch"].enabled)
			{
				((move)playerCH.GetComponent(typeof(move))).healthy += 0.02f;
				((move)playerCH.GetComponent(typeof(move))).choosebeat();
			}
		}
		if (((Component)col).gameObject.tag == "enemyleg" && ((move)playerCH.GetComponent(typeof(move))).notdead && !((move)playerCH.GetComponent(typeof(move))).blocking)
		{
			if (enemyanim.animation["rekocrouchleftkick"].enabled == flag || enemyanim.animation["rekocrouchrightkick"].enabled == flag || enemyanim.animation["rekorightkick"].enabled == flag || enemyanim.animation["rekoleftkick"].enabled == flag)
			{
				((move)playerCH.GetComponent(typeof(move))).healthy += 0.015f;
				((move)playerCH.GetComponent(typeof(move))).choosebeat();
			}
			else if (flag == enemyanim.animation["rekodoublekick"].enabled || flag == enemyanim.animation["rekojumpkickdouble"].enabled)
			{
				((move)playerCH.GetComponent(typeof(move))).healthy += 0.025f;
				((move)playerCH.GetComponent(typeof(move))).choosebeat();
			}
			else if (flag == enemyanim.animation["rekoleftjumpkick"].enabled || flag == enemyanim.animation["rekorightjumpkick"].enabled)
			{
				((move)playerCH.GetComponent(typeof(move))).healthy += 0.02f;
				((move)playerCH.GetComponent(typeof(move))).choosebeat();
			}
		}
	}
}
