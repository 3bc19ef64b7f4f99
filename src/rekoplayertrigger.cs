/*
 * Mirrors rekoenemytriggerscript in the other direction: contact from the enemy's hand and leg
 * colliders damages the move component on the "player"-tagged object. The enemy attack clip
 * enabled on the "enemyanim" object picks the amount added to healthy, 0.015, 0.025 or 0.02. The
 * hit is ignored while that component has notdead false or blocking true, and after damage its
 * choosebeat plays the reaction.
 */
using System;
using UnityEngine;

[Serializable]
public class rekoplayertrigger : MonoBehaviour
{
	public GameObject playerCH;

	public GameObject enemyanim;

	public virtual void Start()
	{
		playerCH = GameObject.FindWithTag("player");
		enemyanim = GameObject.FindWithTag("enemyanim");
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		// Punch clips count only on hand contact and kick clips only on leg contact; the else-if
		// chain applies at most one amount per contact.
		if (col.gameObject.tag == "enemyhand" && playerCH.GetComponent<move>().notdead && !playerCH.GetComponent<move>().blocking)
		{
			if (enemyanim.animation["rekorightpunch"].enabled || enemyanim.animation["rekoleftpunch"].enabled || enemyanim.animation["rekocrouchpunch"].enabled)
			{
				playerCH.GetComponent<move>().healthy += 0.015f;
				playerCH.GetComponent<move>().choosebeat();
			}
			else if (enemyanim.animation["rekodoublepunch"].enabled || enemyanim.animation["rekojumppunchdouble"].enabled)
			{
				playerCH.GetComponent<move>().healthy += 0.025f;
				playerCH.GetComponent<move>().choosebeat();
			}
			else if (enemyanim.animation["rekojumppunch"].enabled)
			{
				playerCH.GetComponent<move>().healthy += 0.02f;
				playerCH.GetComponent<move>().choosebeat();
			}
		}
		if (col.gameObject.tag == "enemyleg" && playerCH.GetComponent<move>().notdead && !playerCH.GetComponent<move>().blocking)
		{
			if (enemyanim.animation["rekocrouchleftkick"].enabled || enemyanim.animation["rekocrouchrightkick"].enabled || enemyanim.animation["rekorightkick"].enabled || enemyanim.animation["rekoleftkick"].enabled)
			{
				playerCH.GetComponent<move>().healthy += 0.015f;
				playerCH.GetComponent<move>().choosebeat();
			}
			else if (enemyanim.animation["rekodoublekick"].enabled || enemyanim.animation["rekojumpkickdouble"].enabled)
			{
				playerCH.GetComponent<move>().healthy += 0.025f;
				playerCH.GetComponent<move>().choosebeat();
			}
			else if (enemyanim.animation["rekoleftjumpkick"].enabled || enemyanim.animation["rekorightjumpkick"].enabled)
			{
				playerCH.GetComponent<move>().healthy += 0.02f;
				playerCH.GetComponent<move>().choosebeat();
			}
		}
	}
}
