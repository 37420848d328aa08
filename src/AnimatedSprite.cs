/*
 * Cycles a SpriteRenderer through the sprites array while isPlaying is set, advancing a fractional
 * frame counter by SpriteSpeed frames per second.
 */
using UnityEngine;

public class AnimatedSprite : MonoBehaviour {
	public Sprite[] sprites;
	public float SpriteSpeed = 1;
	public bool isPlaying = true;
	
	private float frame;
	private SpriteRenderer spriteRenderer; 
	
	void Start()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	void Update()
	{
		if (isPlaying) {
			// The counter is truncated and wrapped by the array length, so at SpriteSpeed 2, after
			// 1.6 s frame 3.2 shows sprites[3 % Length].
			spriteRenderer.sprite = sprites[(int)frame % sprites.Length];
			frame += SpriteSpeed * Time.deltaTime;
		}
	}
}
