/*
 * Moves the object each frame toward a local target point under constant per-axis acceleration.
 * When an axis overshoots its target, the object snaps back to the target and its velocity is
 * reversed and scaled by bounce, until both axes settle. Start sets the sign of each acceleration
 * from the side the object starts on, so Play only has to set the flag that Update checks.
 */
using UnityEngine;

public class AppearBounce : MonoBehaviour {

	public float xTarget, yTarget;
	public bool playOnWake = true;
	public float bounce = 0.35f;
	public float xGravitySpeed = 3;
	public float yGravitySpeed = 3;
	
	private float yVel;
	private float xVel;
	private bool xStationary;
	private bool yStationary;
	
	public void Play()
	{
		playOnWake = true;
	}

	void Start ()
	{
		//Always need to be positive for calculation => negative for direction only
		xGravitySpeed = Mathf.Abs(xGravitySpeed);
		yGravitySpeed = Mathf.Abs(yGravitySpeed);
		
		//Minimum speed = 0.1
		xGravitySpeed = Mathf.Clamp(xGravitySpeed, 0.1f, xGravitySpeed);
		yGravitySpeed = Mathf.Clamp(yGravitySpeed, 0.1f, yGravitySpeed);
		
		// The acceleration sign points toward the target; an object starting exactly on the target
		// keeps a positive acceleration.
		if(transform.localPosition.x > xTarget)
			xGravitySpeed *= -1;
		
		if(transform.localPosition.y > yTarget)
			yGravitySpeed *= -1;
	}
	
	void Update ()
	{
		if (!playOnWake || Time.timeScale <= 0 || (xStationary && yStationary))
			return;
		
		//Add gravity speed and time to velocity
		xVel += xGravitySpeed * Time.deltaTime;
		yVel += yGravitySpeed * Time.deltaTime;
		
		transform.Translate(xVel, yVel, 0);
		
		bool xSide;
		bool ySide;
		
		// The overshoot test follows the direction of travel: with negative acceleration it fires
		// when the object is below or left of the target.
		xSide = xGravitySpeed < 0 ? transform.localPosition.x < xTarget : transform.localPosition.x > xTarget;		
		
		if(xSide)
		{
			transform.localPosition = new Vector3(xTarget, transform.localPosition.y, transform.localPosition.z);
			// With bounce 0.35, a velocity of 0.4 becomes -0.14; the axis counts as settled once
			// its rebound speed is 0.05 or less.
			xVel *= -bounce;
			xStationary = Mathf.Abs(xVel) <= 0.05f;
		}
		
		ySide = yGravitySpeed < 0 ? transform.localPosition.y < yTarget : transform.localPosition.y > yTarget;		
		
		if(ySide)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, yTarget, transform.localPosition.z);
			yVel *= -bounce;
			yStationary = Mathf.Abs(yVel) <= 0.05f;
		}
		
	}
}
