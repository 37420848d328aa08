using UnityEngine;

/// <summary>
/// Keeps one music object across scene loads and destroys copies that later scenes create.
/// </summary>
public class Music : MonoBehaviour {
	
	static Music instance;

	// Use this for initialization
	void Start () {
	
	}
	
	void Awake(){
		if (instance != null) {
			Destroy(this.gameObject);
		} else {
			instance = this;
		}
		
		// This also runs on a copy that is being destroyed, which only marks an object already
		// going away.
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
