/*
 * Closes the application when this object's collider is clicked.
 */
using UnityEngine;

public class QuitOnClick : MonoBehaviour {
	
	void OnMouseDown() {
		Application.Quit();
	}
}
