/*
 * After a click, or a FireKey press that also plays its sound, calls noAd on the menu NPC during
 * the next Update. Clearing pressed afterwards lets the button fire again.
 */
using UnityEngine;

namespace Soomla.Store.Example {
	public class AdFreeButton : MonoBehaviour {
		public NPC_menu scriptNPC;
		public KeyCode FireKey;
		private bool pressed;


		private void Update () {
			if (pressed) {
				scriptNPC.noAd();
				pressed = false;
			}

			//Control for editor
			if (Input.GetKeyDown (FireKey) && !pressed) {
				//Avoid double press
				if (GetComponent<AudioSource>() != null && !GetComponent<AudioSource>().isPlaying) {
					GetComponent<AudioSource>().Play();
				}
				OnMouseDown();
			}
		}

		private void OnMouseDown()
		{
			pressed = true;
		}
	}
}
