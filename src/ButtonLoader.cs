/*
 * Starts a scene fade to LevelToLoad after a click or a FireKey press; the key path also plays the
 * button sound.
 */
using UnityEngine;

public class ButtonLoader : MonoBehaviour {
	public int LevelToLoad;
	public KeyCode FireKey;
	public SceneFadeInOut sceneFader;
	private bool pressed;

	void Update () {
		// pressed is never cleared, so LoadScene is called again on every frame after the press.
		if (pressed) {
			sceneFader.LoadScene(LevelToLoad);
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
