/*
 * Fades a full-screen GUITexture. On entering a scene, Update fades it to clear and raises
 * ListenOnSceneClear once it vanishes. LoadScene fades toward black and switches level once the
 * texture is nearly opaque.
 */
using UnityEngine;
using System;

public class SceneFadeInOut : MonoBehaviour {

	public event EventHandler ListenOnSceneClear;
	
	public float fadeSpeed=1.5f;
	private bool sceneStarting=true;
	private bool loadingScene=false;
	
	void Start() {
		GetComponent<GUITexture>().enabled = true;
	}

	// Update is called once per frame
	void Update () {
		if (sceneStarting) {
			if(!loadingScene) {
				StartScene();
			}
		}
	}
	
	void FadeToClear () {
		// Each frame closes fadeSpeed times deltaTime of the gap. At 60 fps with 1.5 that is 2.5%,
		// so alpha 1 drops below 0.05 after about 118 frames.
		GetComponent<GUITexture>().color = Color.Lerp (GetComponent<GUITexture>().color, Color.clear, fadeSpeed*Time.deltaTime);
	}
	
	void FadeToBlack ()
	{
		GetComponent<GUITexture>().color = Color.Lerp (GetComponent<GUITexture>().color, Color.black, fadeSpeed*Time.deltaTime);
	}
	
	void StartScene()
	{
		FadeToClear ();
		
		if (GetComponent<GUITexture>().color.a <= 0.05f) {
			GetComponent<GUITexture>().color = Color.clear;
			GetComponent<GUITexture>().enabled = false;
			
			sceneStarting = false;
			
			if (ListenOnSceneClear != null)
				ListenOnSceneClear (this, null);
		}
	}
	
	public void LoadScene(int index) {
		// Each call advances the fade by one step, so it must be repeated every frame until the
		// load fires; the flag stops Update fading back to clear.
		loadingScene = true;
		GetComponent<GUITexture>().enabled = true;
		
		FadeToBlack ();
		
		if (GetComponent<GUITexture>().color.a >= 0.95f) {

			SceneManager.LoadScene(index);
		}
		
	}
	
	public void SetFade(float v) {
		v = Mathf.Clamp01 (v);
		GetComponent<GUITexture>().color = new Color (0, 0, 0, v);
		
		if (v > 0) {
			GetComponent<GUITexture>().enabled = true;
		} else {
			GetComponent<GUITexture>().enabled = false;
		}
	}
}
