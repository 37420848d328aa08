using UnityEngine;

public class AnimatedSprite : MonoBehaviour {
	public Sprite[] sprites;
	public float SpriteSpeed = 1;
	public bool isPlaying = true;
	
	private float j;
	private SpriteRenderer spriteRenderer; 
	
	void Start()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	void Update()
	{
		if (isPlaying) {
			spriteRenderer.sprite = sprites[(int)j % sprites.Length];
			j += SpriteSpeed * Time.deltaTime;
		}
	}
}
