/*
 * Attaches as a component with only an empty Main method.
 */
using UnityEngine;

public class J_EasyButtonTemplate : MonoBehaviour {

	public void Main () {
	
	}
}
