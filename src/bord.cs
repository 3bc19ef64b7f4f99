/*
 * Moves the object to a bottom screen corner 8 units in front of the main camera: type 1 goes
 * left, type 2 goes right, and any other value leaves it where it is.
 */
using UnityEngine;

public class bord : MonoBehaviour {

	public int type;
	private Camera cam;

	// Use this for initialization
	public void Start () {
	cam = GameObject.FindGameObjectWithTag("MainCamera").camera;
if(type==1)
	transform.position = cam.ScreenToWorldPoint(new Vector3(0, 0, 8));
else if(type==2)
	transform.position = cam.ScreenToWorldPoint(new Vector3(Screen.width, 0, 8));

	}
	
	public void Main () {
	
	}
}
