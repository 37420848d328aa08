/*
 * Shows a tutorial only when no games have been played, and stops AppearBounce objects from
 * playing on wake until the tutorial closes.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

	void Awake() {
		if (DataService.PlayedGamesCount!=0) {
			Destroy (this.gameObject);
		} else {
			Debug.Log ("DisableSceneObjects");
			this.UpdateSceneObjects (false);
		}
	}
	
	void OnMouseDown() {
		Transform lastChild = this.transform.GetChild (this.transform.childCount - 1);
		Destroy (lastChild.gameObject);
		
		// Destroy takes effect after the frame, so the count still includes the removed child;
		// with five children, the fourth click closes the tutorial.
		if (this.transform.childCount <= 2) {
			Debug.Log ("Closing Tutorial");
			UpdateSceneObjects (true);
			Destroy (this.gameObject);
		}
	}
	
	private void UpdateSceneObjects(bool enabled) {
		object[] objects = GameObject.FindObjectsOfType(typeof(GameObject));
		foreach (object o in objects) {
			GameObject go = (GameObject)o;
			if (go == this.gameObject) {
				continue;
			}
			
			AppearBounce ab = go.GetComponent<AppearBounce>();
			if ( ab != null){
				ab.playOnWake = enabled;
			}
		}
	}

}
