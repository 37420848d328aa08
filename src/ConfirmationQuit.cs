using UnityEngine;

public class ConfirmationQuit : MonoBehaviour {

	public ListenEvent ButtonClick;
	private bool isVisible;
	
	public float speed = 5.0f;
	public Vector3 targetPosition = Vector3.zero;
	
	Vector3 startPosition = Vector3.zero;
	Vector3 currentTarget = Vector3.zero;

	void Start ()
	{
		startPosition = transform.position;
		currentTarget = startPosition;
		// The external button only opens the panel, and clicking the panel itself closes it.
		ButtonClick.ListenOnMouseDown += new System.EventHandler(ButtonClick_ListenOnMouseDown);
	}

	void ButtonClick_ListenOnMouseDown(object sender, System.EventArgs e)
	{
		isVisible = true;
		currentTarget = targetPosition;
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			// Escape toggles between the shown and hidden targets.
			isVisible = !isVisible;
			if (isVisible) {
				currentTarget = targetPosition;
			} else {
				currentTarget = startPosition;
			}
		}
 
		//Move object closer if it is far away. If it's close, just slightly lerp.
		float dist = Vector3.Distance(transform.position, currentTarget);
		
		// Lerping by deltaTime*speed only approaches the target, so within 0.05 the position snaps
		// to finish.
		if (dist < 0.05f)
		{
			transform.position = currentTarget;
		} else {
			//Lerp to set distance, then to-from if value is too small
			transform.position = Vector3.Lerp(transform.position, currentTarget, Time.deltaTime * speed);
		}
	}
	
	private void OnMouseDown()
	{
		isVisible = false;
		currentTarget = startPosition;
	}
}
