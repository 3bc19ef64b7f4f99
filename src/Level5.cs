/*
 * Runs the fifth stage bout and records newply in preferences as it opens. After storing that
 * flag, Start activates the chsply-selected fighters and finds them by tag. Update then reads
 * their health and the player's timeleft each frame. The first decided result runs a coroutine
 * that shows a banner and an ad before loading Level6 on a win or mainmenu on a loss.
 */
using UnityEngine;
using System.Collections;

public class Level5 : MonoBehaviour {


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





	// Use this for initialization
	public void Start () {
		// Stores 1 under newply; Save writes the preferences to disk now instead of waiting for
		// the application to quit.
		PlayerPrefs.SetInt("newply",1);
		PlayerPrefs.Save();
		checkall();
		
		// Tag lookups follow checkall because only active objects are found.
		playerCH = GameObject.FindWithTag("player");
		enemyCH = GameObject.FindWithTag("enemy");
	}
	
	// Update is called once per frame
	public void Update () {

		if (Input.GetKeyDown(KeyCode.Escape))
						Application.LoadLevel("mainmenu");
		// Once a result has started, its coroutine ends the bout.
		if (CallWinFun)
			return;





		
		 
		float mgreko = playerCH.GetComponent<move>().health;
		float mgenemy = enemyCH.GetComponent<rekoenemyscript2>().health;
		float timeleft = playerCH.GetComponent<move>().timeleft;
		
		// With timeleft below 60 a knockout ends the bout, and the player's health is checked
		// first.
		if ((mgreko <= 0)&&(timeleft<60))
			{
				StartCoroutine (youlose ());
				
			}
		else if ((mgenemy <=0)&&(timeleft<60))
		{
			StartCoroutine (youwin ());
			
		}
		// With timeleft at exactly 0, player 25 against enemy 60 loses.
		if((timeleft==0)&&(mgreko<mgenemy))
		{
			StartCoroutine (youlose ());
		}
		else if ((timeleft==0)&&(mgenemy<mgreko))
		{
			StartCoroutine (youwin ());
		}
		
	}

	public void checkall()
	{
		// The enemy is player n plus 5, wrapping past 7: 2 gives enemy7, 3 gives enemy1, and 8
		// takes enemy5 like 7.
		if (PlayerPrefs.GetInt("chsply")==1){
			player1.SetActiveRecursively(true);
			enemy6.SetActiveRecursively(true);
						}else if (PlayerPrefs.GetInt("chsply")==2){
							player2.SetActiveRecursively(true);
							enemy7.SetActiveRecursively(true);
						}else if (PlayerPrefs.GetInt("chsply")==3){
							player3.SetActiveRecursively(true);
			enemy1.SetActiveRecursively(true);
						}else if (PlayerPrefs.GetInt("chsply")==4){
							player4.SetActiveRecursively(true);
			enemy2.SetActiveRecursively(true);
						}else if (PlayerPrefs.GetInt("chsply")==5){
							player5.SetActiveRecursively(true);
							enemy3.SetActiveRecursively(true);
						}else if (PlayerPrefs.GetInt("chsply")==6){
							player6.SetActiveRecursively(true);
							enemy4.SetActiveRecursively(true);
						}else if (PlayerPrefs.GetInt("chsply")==7){
							player7.SetActiveRecursively(true);
			enemy5.SetActiveRecursively(true);
						}else if (PlayerPrefs.GetInt("chsply")==8){
							player8.SetActiveRecursively(true);
							enemy5.SetActiveRecursively(true);
						}
		
	}

	public IEnumerator youlose()
	{
		CallWinFun = true;
		
		yield return new WaitForSeconds(3);
		youlosebanner.SetActiveRecursively(true);
		
		yield return new WaitForSeconds(4);
		AdBuddizBinding.ShowAd();

		Application.LoadLevel("mainmenu");
		
	}

	public IEnumerator youwin()
	{
		// Set before the first yield, so Update stops judging from the next frame.
		CallWinFun = true;
		
		yield return new WaitForSeconds(3);
		youwinbanner.SetActiveRecursively(true);
		
		yield return new WaitForSeconds(4);
		AdBuddizBinding.ShowAd();

		Application.LoadLevel("Level6");
		
	}
}
