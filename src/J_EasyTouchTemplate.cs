/*
 * Attaches as a component with only an empty Main method.
 */
using UnityEngine;

public class J_EasyTouchTemplate : MonoBehaviour {

	public void Main () {
	
	}
}
