/*
 * Opens url on the frame after a click or FireKey press, then clears the flag; a key press also
 * plays its audio unless it is already playing.
 */
using UnityEngine;

namespace Soomla.Store.Example {
public class LogoButton : MonoBehaviour {

	public string url;
	public KeyCode FireKey;

	private bool pressed;
	
	// Update is called once per frame
	void Update () {
		if (pressed) {
			Application.OpenURL(url);
			pressed = false;
		}
		
		if (Input.GetKeyDown (FireKey) && (!pressed)) {
			if (GetComponent<AudioSource> () != null) {
				if (!GetComponent<AudioSource>().isPlaying) {
					GetComponent<AudioSource> ().Play ();
				}
			}
			
			OnMouseDown ();
		}
	}
	
	void OnMouseDown() {
		pressed = true;
	}
}
}
