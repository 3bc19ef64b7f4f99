/*
 * Finds the objects tagged player and enemy when it starts, then each frame reads the notdead flag
 * on their move and rekoenemyscript2 components.
 */
using UnityEngine;

public class Resultcamera : MonoBehaviour {
	
	public GameObject playerCH;
	public GameObject enemyCH;
	bool tiematch;
	// Use this for initialization
	public void Start () 
	{
		tiematch = false;
		playerCH = GameObject.FindWithTag("player");
		enemyCH = GameObject.FindWithTag("enemy");
	}
	
	// Update is called once per frame
	public void Update () 
	{
		
		if(playerCH.GetComponent<move>().notdead==true && enemyCH.GetComponent<rekoenemyscript2>().notdead == false)
		{
		}
		
		if(playerCH.GetComponent<move>().notdead==false && enemyCH.GetComponent<rekoenemyscript2>().notdead == true)
		{
		}
	}
}
