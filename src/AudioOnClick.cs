/*
 * Plays the attached AudioSource when the object is clicked, unless it is already playing.
 */
using UnityEngine;

public class AudioOnClick : MonoBehaviour
{
    private void OnMouseDown()
    {
		if (GetComponent<AudioSource>() != null && !GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Play();
		}
    }
}
