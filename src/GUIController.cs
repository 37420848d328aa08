/*
 * Drives the in-game score display. Start spawns the score text, shows the saved best on the score
 * plate and subscribes to the NPC's death and the two buttons. Update turns camera height into the
 * shown score each frame until the NPC dies. The death handler then reveals the plate and buttons,
 * requests ads, refreshes the score once more, submits it as a possible high score and disables
 * this component.
 */
using UnityEngine;
using System;

public class GUIController : MonoBehaviour {

	public AppearBounce ScorePlate;
	public NPC npcScript;
	public Camera mainCamera;
	public SpriteText SpriteTextHandler;
	private GameObject GUIScore;
	public AppearBounce ButtonBack;
	public AppearBounce ButtonRetry;
	public ListenEvent ListenButtonBack;
	public ListenEvent ListenButtonRetry;
	
	[Serializable]
	private class ScoreData {
		public int BestScore;
	}
	private int best;
	private int score;
	string pathScoreData = string.Empty;
	
	void Start () {
		GUIScore = SpriteTextHandler.SpawnText (new Vector3(0.5f, 0.8f, 0f), "0", mainCamera.transform, true, 25);
		
		pathScoreData = Application.persistentDataPath + "/score.dat";
		Load();
		
		// Removing first keeps a single subscription.
		npcScript.OnDied -= GUIController_OnDied;
		npcScript.OnDied += GUIController_OnDied;
		
		ListenButtonBack.ListenOnMouseDown += ListenButtonBack_ListenOnMouseDown;
		ListenButtonRetry.ListenOnMouseDown += ListenButtonRetry_ListenOnMouseDown;
	}
	
	private void ListenButtonBack_ListenOnMouseDown (object sender, EventArgs e)
	{
		Save ();
	}
	
	private void ListenButtonRetry_ListenOnMouseDown (object sender, EventArgs e)
	{
	}

	void GUIController_OnDied (object sender, EventArgs e)
	{
		ScorePlate.Play();
		GoogleAdMob.getInstance().ShowAd();
		GoogleAdMob.getInstance().showFullScreenAd();
		Debug.Log ("DIED");
		
		ButtonBack.Play ();
		ButtonRetry.Play ();
		Update ();
		
		Save ();
		
		this.enabled = false;
	}
	
	void Update () {
		score = (int) mainCamera.transform.position.y;
		// Negative heights show as 0: y -3.4 truncates to -3 and is clamped to 0, while y 12.9
		// shows 12.
		score = Mathf.Clamp (score, 0, score);
		SpriteTextHandler.ChangeText (ref GUIScore, score.ToString ());
	}
	
	/*
	Handling Best-Score
	*/
	public void Load() {
		best = DataService.GetHighScore ();
		
		SpriteTextHandler.SpawnText (new Vector3(0.5f, 1.25f, 0f), "Best: " + best, ScorePlate.transform, true, 8);
	}
	
	public void Save() {
		score = (int) mainCamera.transform.position.y;
		
		DataService.CheckForHighscore(score);
	}
}
