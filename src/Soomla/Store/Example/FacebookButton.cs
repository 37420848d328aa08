/*
 * A click or a FireKey press sets pressed, and a key press also plays its audio unless it is
 * already playing; Update clears the flag on the next frame.
 */
using UnityEngine;

namespace Soomla.Store.Example {
public class FacebookButton : MonoBehaviour {

	public NPC_menu scriptNPC;
	public KeyCode FireKey;
	private bool pressed;

	void Update () {
		if (pressed) {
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
