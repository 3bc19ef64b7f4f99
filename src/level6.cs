/*
 * Runs a bout scene much like Level8, with its own opponent pairing and timings. Start sets newply
 * in PlayerPrefs, activates the chosen fighter and an opponent that depends on the choice, and
 * finds both by tag. Update compares move's health and clock with rekoenemyscript2's health to
 * start a result. A loss returns to the main menu and a win goes on to Level7, each after a 3
 * second pause, a banner shown for 4 seconds and an ad. The unlock count is not changed here.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class level6 : MonoBehaviour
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
	private bool CallWinFun = false;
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

    public virtual void Start ()
    {
		PlayerPrefs.SetInt("newply",1);
		PlayerPrefs.Save();
		// Activation must come before FindWithTag, which returns only active objects.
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
		
		// Once a result has started, its coroutine ends the bout.
		if (CallWinFun)
			return;
		// The timeout < 60 guard skips knockouts during move's opening countdown, when timeleft is
		// held at 60 by default. A player knockout is checked first, so a double knockout counts
		// as a loss.
		if (playerhealth <=0 && timeout < 60)
			StartCoroutine(youlose());
		else if (enemyhealth <=0 && timeout < 60)
			StartCoroutine(youwin());
		
		// Equal health at zero time ends nothing.
		if (timeout == 0 && playerhealth<enemyhealth)
			StartCoroutine(youlose());
		else if (timeout == 0 && enemyhealth<playerhealth)
			StartCoroutine(youwin());
    }
	
	public virtual void checkall ()
	{
		// Choice 1 faces enemy7, choices 2 to 7 each face the enemy numbered one lower, and choice
		// 8 also faces enemy6. A value outside 1 to 8 activates nothing.
		if (PlayerPrefs.GetInt("chsply") == 1)
		{
			player1.SetActiveRecursively(true);
			enemy7.SetActiveRecursively(true);
		}
		else if (PlayerPrefs.GetInt("chsply") == 2)
		{
			player2.SetActiveRecursively(true);
			enemy1.SetActiveRecursively(true);
		}
		else if (PlayerPrefs.GetInt("chsply") == 3)
		{
			player3.SetActiveRecursively(true);
			enemy2.SetActiveRecursively(true);
		}
		else if (PlayerPrefs.GetInt("chsply") == 4)
		{
			player4.SetActiveRecursively(true);
			enemy3.SetActiveRecursively(true);
		}
		else if (PlayerPrefs.GetInt("chsply") == 5)
		{
			player5.SetActiveRecursively(true);
			enemy4.SetActiveRecursively(true);
		}
		else if (PlayerPrefs.GetInt("chsply") == 6)
		{
			player6.SetActiveRecursively(true);
			enemy5.SetActiveRecursively(true);
		}
		else if (PlayerPrefs.GetInt("chsply") == 7)
		{
			player7.SetActiveRecursively(true);
			enemy6.SetActiveRecursively(true);
		}
		else if (PlayerPrefs.GetInt("chsply") == 8)
		{
			player8.SetActiveRecursively(true);
			enemy6.SetActiveRecursively(true);
		}
	}
	
	public virtual IEnumerator youlose ()
	{
		// Setting the flag before the first wait stops Update from starting another result on
		// later frames.
		CallWinFun = true;
		yield return new WaitForSeconds(3);
		youlosebanner.SetActiveRecursively(true);
		yield return new WaitForSeconds(4);
		AdBuddizBinding.ShowAd();
		Application.LoadLevel("mainmenu");
	}
	
	public virtual IEnumerator youwin ()
	{
		CallWinFun = true;
		yield return new WaitForSeconds(3);
		youwinbanner.SetActiveRecursively(true);
		yield return new WaitForSeconds(4);
		AdBuddizBinding.ShowAd();
		Application.LoadLevel("Level7");
	}
}
