/*
 * Plays one randomly chosen clip the first time an NPC-tagged collider enters this trigger; later
 * entries stay silent.
 */
using UnityEngine;

public class AudioOnCollision : MonoBehaviour {
	public AudioClip[] clips;
	private bool hasPlayed;
	private int index;
	
	void Start () {
		if (GetComponent<AudioSource>() != null) {
			GetComponent<AudioSource>().clip = clips[0];
		}
		
		// Random.value can equal 1, giving an index equal to Length, which the modulo at play time
		// wraps to 0.
		index = (int) (Random.value * clips.Length);
	}

	void OnTriggerEnter2D (Collider2D other){
		if (other.tag == "NPC" && GetComponent<AudioSource>() != null && !hasPlayed) {
			GetComponent<AudioSource>().PlayOneShot(clips[index % clips.Length]);
			hasPlayed = true;
		}
	}
}
