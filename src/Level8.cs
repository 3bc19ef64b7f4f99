/*
 * Runs one bout scene. On start it sets newply in PlayerPrefs, activates the fighter chosen on the
 * select screen against a fixed opponent, then finds both fighters by tag. Each frame it reads
 * health and the clock from the player's move component and health from the enemy's
 * rekoenemyscript2, and may start a result coroutine. Either coroutine sets CallWinFun, waits,
 * shows a banner and an ad, then returns to the main menu. A win also raises the unlock count that
 * SelectMenu reads.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Level8 : MonoBehaviour
{
	public GameObject player1;
	public GameObject player2;
	public GameObject player3;
	public GameObject player4;
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	private GameObject playerCH;
	private GameObject enemyCH;
	public GameObject youwinbanner;
	public GameObject youlosebanner;
	
	public GameObject player6;
	public GameObject enemy6;
	public GameObject player5;
	public GameObject enemy5;
	public GameObject player7;
	public GameObject enemy7;
	public GameObject player8;
	public GameObject enemy8;
	
	
	private bool CallWinFun =  false;
	
	private int countply;
	
	public virtual void Start ()
	{
		// countply is read once here, and youwin writes countply + 1 from this copy rather than
		// reading the stored value again.
		countply = PlayerPrefs.GetInt("PlyOpen_count");
		PlayerPrefs.SetInt("newply",1);
		PlayerPrefs.Save();
		// checkall must run before the tag lookups, because FindWithTag returns only active
		// objects and the fighters are activated in checkall.
		checkall();
		playerCH = GameObject.FindWithTag("player");
		enemyCH = GameObject.FindWithTag("enemy");
	}

	public virtual void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("mainmenu");
		
		//-----------------------------------KO----------------------------------------//
		var player = playerCH.GetComponent<move>();
		float playerhealth = player.health;
		
		var enemy = enemyCH.GetComponent<rekoenemyscript2>();
		float enemyhealth = enemy.health;
		
		
		float timeout = player.timeleft;
		
		// Once youlose or youwin has set CallWinFun, no further result is started.
		if (CallWinFun)
			return;
		// During its opening countdown move holds timeleft at its full total, 60 by default, so a
		// knockout only counts once the clock has started running.
		if (playerhealth <=0 && timeout < 60)
			StartCoroutine(youlose());
		else if (enemyhealth <=0 && timeout < 60)
			StartCoroutine(youwin());
		
		// At time-out the lower health loses: player 40 against enemy 70 starts youlose, and equal
		// health starts neither. This depends on move clamping timeleft to exactly 0.
		if (timeout == 0 && playerhealth<enemyhealth)
			StartCoroutine(youlose());
		else if (timeout == 0 && enemyhealth<playerhealth && CallWinFun == false)
			StartCoroutine(youwin());
		
	}
	
	public virtual void checkall ()
	{
		// Each chsply value from 1 to 8 pairs the matching player object with enemy8. Any other
		// value activates nothing here.
		if (PlayerPrefs.GetInt("chsply") == 1)
		{
			player1.SetActiveRecursively(true);
			enemy8.SetActiveRecursively(true);
		}
		else if (PlayerPrefs.GetInt("chsply") == 2)
		{
			player2.SetActiveRecursively(true);
			enemy8.SetActiveRecursively(true);
		}
		else if (PlayerPrefs.GetInt("chsply") == 3)
		{
			player3.SetActiveRecursively(true);
			enemy8.SetActiveRecursively(true);
		}
		else if (PlayerPrefs.GetInt("chsply") == 4)
		{
			player4.SetActiveRecursively(true);
			enemy8.SetActiveRecursively(true);
		}
		
		else if (PlayerPrefs.GetInt("chsply") == 5)
		{
			player5.SetActiveRecursively(true);
			enemy8.SetActiveRecursively(true);
		}
		else if (PlayerPrefs.GetInt("chsply") == 6)
		{
			player6.SetActiveRecursively(true);
			enemy8.SetActiveRecursively(true);
		}
		else if (PlayerPrefs.GetInt("chsply") == 7)
		{
			player7.SetActiveRecursively(true);
			enemy8.SetActiveRecursively(true);
		}
		else if (PlayerPrefs.GetInt("chsply") == 8)
		{
			player8.SetActiveRecursively(true);
			enemy8.SetActiveRecursively(true);
		}
	}
	
	public virtual IEnumerator youlose ()
	{
		CallWinFun = true;
		yield return new WaitForSeconds(1);
		youlosebanner.SetActiveRecursively(true);
		yield return new WaitForSeconds(6);
		AdBuddizBinding.ShowAd();
		Application.LoadLevel("mainmenu");
	}
	
	public virtual IEnumerator youwin ()
	{
		CallWinFun = true;
		// The count only rises while the stored value is 2 or less, so it stops at 3, the value at
		// which SelectMenu opens all three locked fighters.
		if ( PlayerPrefs.GetInt("PlyOpen_count")<=2)
		{
			PlayerPrefs.SetInt("PlyOpen_count",countply+1);
			PlayerPrefs.Save();
		}
		yield return new WaitForSeconds(1);
		youwinbanner.SetActiveRecursively(true);
		yield return new WaitForSeconds(6);
		AdBuddizBinding.ShowAd();
		Application.LoadLevel("mainmenu");
	}
	
}
