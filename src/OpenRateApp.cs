/*
 * Opens the app's store listing link when this object is clicked.
 */
using UnityEngine;

public class OpenRateApp : MonoBehaviour {
	
	void OnMouseDown() {
		Application.OpenURL ("market://details?id=com.valtabex.jetpacktomato");
	}
}
