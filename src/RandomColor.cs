using UnityEngine;

/// <summary>
/// Gives all child sprites one shared random opaque colour at start.
/// </summary>
public class RandomColor : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Color cs = new Color (Random.value, Random.value, Random.value, 1);
		foreach (SpriteRenderer sr in GetComponentsInChildren<SpriteRenderer>()) {
			sr.color = cs;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
