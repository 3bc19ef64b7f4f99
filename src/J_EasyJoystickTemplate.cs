/*
 * Attaches as a component with only an empty Main method.
 */
using UnityEngine;

public class J_EasyJoystickTemplate : MonoBehaviour {

	public void Main () {
	
	}
}
