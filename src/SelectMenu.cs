/*
 * Drives the fighter select screen. Awake reads PlyOpen_count, the unlock count that Level8 raises
 * on a win, and for three fighters shows either the open button or the closed cover. The other
 * buttons keep their scene state. Each public selection method stores a fighter index from 1 to 8
 * in chsply, saves it and loads Level1. The level scripts read chsply to decide which player
 * object to activate.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectMenu : MonoBehaviour
{
    public GameObject JackyClosed;
	public GameObject DemonClosed;
	public GameObject SoilderClosed;
	public GameObject JackyButton;
	public GameObject DemonButton;
	public GameObject SoilderButton;
	
	private int countply;

    public virtual void Awake ()   
    {
		countply =  PlayerPrefs.GetInt("PlyOpen_count");
		// A zero or negative count keeps all three locked. Each further step opens one more: Jacky
		// at 1, Soilder at 2, and Demon from 3 upward.
		if (countply <= 0)
		{
			JackyButton.active = false;
			SoilderButton.active = false;
			DemonButton.active = false;
			JackyClosed.active = true;
			SoilderClosed.active = true;
			DemonClosed.active = true;
		}
		else if (countply == 1)
		{
			JackyClosed.active = false;
			SoilderClosed.active = true;
			DemonClosed.active = true;
			JackyButton.active = true;
			SoilderButton.active = false;
			DemonButton.active = false;
		}
		else if (countply == 2)
		{
			JackyClosed.active = false;
			SoilderClosed.active = false;
			DemonClosed.active = true;
			JackyButton.active = true;
			SoilderButton.active = true;
			DemonButton.active = false;
		}
		else if (countply>2)
		{
			JackyClosed.active = false;
			SoilderClosed.active = false;
			DemonClosed.active = false;
			JackyButton.active = true;
			SoilderButton.active = true;
			DemonButton.active = true;
		}
		
		    }

    public virtual void Start ()
    {        
    }

    public virtual void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("mainmenu");
        }
    }

    public virtual void BlackShadow ()
    {
        // Indices run from BlackShadow at 1 to Demon at 8 in declaration order. checkall in each
        // level maps the same index to player1 through player8, so Jacky at 6 becomes player6.
        PlayerPrefs.SetInt("chsply", 1);
        PlayerPrefs.Save();
        Application.LoadLevel("Level1");
    }

    public virtual void Blade ()
    {
        PlayerPrefs.SetInt("chsply", 2);
        PlayerPrefs.Save();
        Application.LoadLevel("Level1");
    }

    public virtual void BullHead ()
    {
        PlayerPrefs.SetInt("chsply", 3);
        PlayerPrefs.Save();
        Application.LoadLevel("Level1");
    }

    public virtual void MadamLucy ()
    {
        PlayerPrefs.SetInt("chsply", 4);
        PlayerPrefs.Save();
        Application.LoadLevel("Level1");
    }

    public virtual void Xamia ()
    {
        PlayerPrefs.SetInt("chsply", 5);
        PlayerPrefs.Save();
        Application.LoadLevel("Level1");
    }

    public virtual void Jacky ()
    {
        PlayerPrefs.SetInt("chsply", 6);
        PlayerPrefs.Save();
        Application.LoadLevel("Level1");
    }

    public virtual void Soilder ()
    {
        PlayerPrefs.SetInt("chsply", 7);
        PlayerPrefs.Save();
        Application.LoadLevel("Level1");
    }

    public virtual void Demon ()
    {
        PlayerPrefs.SetInt("chsply", 8);
        PlayerPrefs.Save();
        Application.LoadLevel("Level1");
    }
}
