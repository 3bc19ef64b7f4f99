/*
 * Runs one fight. Start activates the fighters picked by the saved chsply value and finds them by
 * tag. Update then reads both healths and the player's timeleft each frame to settle the bout. A
 * win or a loss starts a coroutine that shows a banner, then an ad, then loads Level2 or mainmenu.
 */
using UnityEngine;
using System.Collections;

public class Level1 : MonoBehaviour {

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
	/// <summary>
	/// Set by whichever result coroutine starts first; from then on Update returns early, so no
	/// further coroutine is started on later frames.
	/// </summary>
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
		// FindWithTag only returns active objects, so the chosen pair is activated before it is
		// looked up.
		checkall();
		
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
		
		// A knockout counts only while timeleft is below 60, so health 0 at timeleft 75 decides
		// nothing yet.
		if ((mgreko <= 0)&&(timeleft<60))
			{
			StartCoroutine (youlose ());
				
			}

		else if ((mgenemy <=0)&&(timeleft<60))
		{

			StartCoroutine (youwin ());
		}
		// At timeleft exactly 0 the lower health loses: player 30 against enemy 45 is a loss, and
		// equal health gives no result.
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
		// Player n activates enemy n+1 for n from 1 to 6, while 7 and 8 both activate enemy1;
		// other values, including 0 when the key is missing, activate nothing.
		if (PlayerPrefs.GetInt("chsply")==1){
			player1.SetActiveRecursively(true);
			enemy2.SetActiveRecursively(true);
		}else if (PlayerPrefs.GetInt("chsply")==2){
			player2.SetActiveRecursively(true);
			enemy3.SetActiveRecursively(true);
		}else if (PlayerPrefs.GetInt("chsply")==3){
			player3.SetActiveRecursively(true);
			enemy4.SetActiveRecursively(true);
		}else if (PlayerPrefs.GetInt("chsply")==4){
			player4.SetActiveRecursively(true);
			enemy5.SetActiveRecursively(true);
		}else if (PlayerPrefs.GetInt("chsply")==5){
			player5.SetActiveRecursively(true);
			enemy6.SetActiveRecursively(true);
		}else if (PlayerPrefs.GetInt("chsply")==6){
			player6.SetActiveRecursively(true);
			enemy7.SetActiveRecursively(true);
		}else if (PlayerPrefs.GetInt("chsply")==7){
			player7.SetActiveRecursively(true);
			enemy1.SetActiveRecursively(true);
		}else if (PlayerPrefs.GetInt("chsply")==8){
			player8.SetActiveRecursively(true);
			enemy1.SetActiveRecursively(true);
		}
		
	}

	public IEnumerator youlose()
	{
		CallWinFun = true;
		
		// The banner shows 3 seconds after the result and the scene loads 4 seconds after that, 7
		// seconds in all.
		yield return new WaitForSeconds(3);
		youlosebanner.SetActiveRecursively(true);
		
		yield return new WaitForSeconds(4);
		AdBuddizBinding.ShowAd();

		Application.LoadLevel("mainmenu");
		
	}

	public IEnumerator youwin()
	{
		CallWinFun = true;
		
		yield return new WaitForSeconds(3);
		youwinbanner.SetActiveRecursively(true);
		
		yield return new WaitForSeconds(4);
		AdBuddizBinding.ShowAd();
		Application.LoadLevel("Level2");
		
	}
}
