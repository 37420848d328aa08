/*
 * Controls the player character. Once SetStarted is called, it swings side to side along a sine
 * path with a matching tilt. Hitting an Obstacle trigger kills it, raises OnDied and plays its
 * sound, after which Update makes it tumble and fall. Passing through Pass triggers builds combos,
 * and two in a row run a scale pulse that briefly disables its edge collider.
 */
using UnityEngine;
using System.Collections;
using System;

public class NPC : MonoBehaviour {

	public Camera mainCam;
	private bool isStarted = false;
	private AnimatedSprite sprite;
	private Vector3 originalScale;
	private Vector3 comboScale;
	public CircleCollider2D edgeCollider;
	private float lastPass;
	private bool hasCombo;
	
	public bool isAlive = true;
	
	public event EventHandler OnDied;
	
	public float speed=1;
	private float phase =0, sinValuePos=0, sinValueRot=0;
	private float yVel = 0;
	
	// Use this for initialization
	void Start () {
		originalScale = this.transform.localScale;
		sprite = this.GetComponent<AnimatedSprite>();
	}
	
	// Update is called once per frame
	void Update () {
		if (isStarted && isAlive) {
			// The phase is shared by the swing position and the tilt.
			phase += Time.deltaTime*speed;
			
			sinValuePos = Mathf.Sin (phase) * 7f;
			
			// The swing reaches ±7, so this fires only near either edge; touching an edge drops a
			// pending combo.
			if (Math.Abs (sinValuePos) > 6.95)
				hasCombo = false;
			
			this.transform.localPosition = new Vector3 (sinValuePos, this.transform.localPosition.y, this.transform.localPosition.z);
			// Offset by π/2 this is a cosine, so the tilt peaks at ±25 degrees mid-swing and is
			// zero at the edges.
			sinValueRot = Mathf.Sin (phase + Mathf.PI / 2f) * 25f;
			this.transform.localRotation = Quaternion.Euler (0, 0, -sinValueRot);
		}
		
		if (!isAlive) {
			if (this.transform.localPosition.y > -100) {
				// phase stops advancing once dead, so this sideways step per frame is fixed. yVel
				// grows by half of deltaTime each frame until y reaches -100.
				float xMove = Mathf.Sin (phase + Mathf.PI/2)/6;
				this.transform.rotation = Quaternion.Lerp (this.transform.rotation, Quaternion.Euler (0, 0, 180), Time.deltaTime *2);
				this.transform.Translate (xMove, -yVel, 0, Space.World);
				xMove = Mathf.Lerp (xMove, 0, Time.deltaTime);
				yVel += Time.deltaTime / 2;
			}
		}
	}
	
	public void OnTriggerEnter2D(Collider2D other) {
		if(other.tag.Equals("Obstacle") && isAlive) {
			sprite.isPlaying = false;
			isAlive = false;
			
			if (OnDied != null) {
				OnDied(this, null);
			}
			
			if (GetComponent<AudioSource>() != null)
				GetComponent<AudioSource>().Play();
		}else if(other.tag.Equals("Pass")) {
			// A Pass counts only when it is more than 7 units above the last counted one, so
			// overlapping triggers at one gap count once.
			if (this.transform.position.y - lastPass > 7) {
				lastPass = this.transform.position.y;
				Debug.Log("Pass");
				if (hasCombo) {
					StartCoroutine(comboWombo());
					hasCombo = false;
				}else {
					hasCombo = true;
				}
			}
		}
	}
	
	public void SetStarted() {
		this.isStarted = true;
	}
	
	public bool GetStarted() {
		return this.isStarted;
	}
	
	IEnumerator comboWombo() {
		edgeCollider.enabled = false;
		
		float time=0.5f;
		float elapsedTime = 0.0f;
		while (elapsedTime < 1.0f){
			this.transform.localScale = Vector3.Lerp (originalScale, originalScale*1.5f, elapsedTime);
			
			if (Vector3.Distance (this.transform.localScale, originalScale*1.5f) < 0.05f){
				this.transform.localScale = originalScale*1.5f;
			}
		
			// Dividing by 0.5 makes each half of the pulse last about half a second.
			elapsedTime += Time.deltaTime / time;
			yield return new WaitForFixedUpdate();
		}
		
		elapsedTime = 0.0f;
		while (elapsedTime < 1.0f){
			this.transform.localScale = Vector3.Lerp (originalScale*1.5f, originalScale, elapsedTime);
			
			if (Vector3.Distance (this.transform.localScale, originalScale) < 0.05f){
				this.transform.localScale = originalScale;
			}
		
			elapsedTime += Time.deltaTime / time;
			yield return new WaitForFixedUpdate();
		}
		
		edgeCollider.enabled = true;
	}
}
