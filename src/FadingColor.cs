/*
 * Fades all child sprite renderers through the mColor list: Start applies the first entry, Update
 * eases one shared color toward the next entry, and currentIndex advances every fadeTime seconds.
 */
using UnityEngine;

public class FadingColor : MonoBehaviour {

	private int currentIndex=0;
	public Color[] mColor = new Color[1];
	public float fadeTime = 30;
	private Color intermediateColor;
	private float currentTime;
	private SpriteRenderer[] renderers;

	// Use this for initialization
	void Start () {
		intermediateColor = mColor[0];
		renderers = this.GetComponentsInChildren<SpriteRenderer>();
		
		this.setColor(mColor[currentIndex]);
		currentTime = fadeTime;
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame closes only deltaTime/fadeTime of the gap (about 1/1800 at 60 fps with
		// fadeTime 30); the modulo wraps the target index.
		intermediateColor = Color.Lerp (intermediateColor, mColor [(currentIndex + 1) % mColor.Length], (Time.deltaTime/fadeTime));
		this.setColor (intermediateColor);
		
		if (currentTime <= 0) {
			currentTime= fadeTime;
			currentIndex++;
		}
		currentTime -= Time.deltaTime;
	}
	
	private void setColor(Color cc) {
		foreach(SpriteRenderer sr in renderers) {
			sr.color = cc;
		}
	}
}
