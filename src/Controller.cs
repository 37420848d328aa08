/*
 * Runs the vertical scroller. Once the NPC has started, the camera drifts upward and a touch drag
 * can pull it further up. Obstacles are spawned 12 units apart ahead of the camera, with a cloud
 * for every second obstacle. Spawned objects are held in queues that are trimmed oldest first. A
 * coroutine swaps in harder obstacle prefabs as the camera climbs and raises NPC and camera speed,
 * and the NPC's death event stops Update and ends that coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Controller : MonoBehaviour {
	//Obstacle Spacing
	public NPC scriptNPC;
	private const float spaceBetweenObstacles = 12.0f; //Space between obstacles
	private const float obstaclesExtreme = 5.0f; //Horizontal boundry for obstcales
	public GameObject obstacleToSpawnEasy;
	public GameObject obstacleToSpawnMedium;
	public GameObject obstacleToSpawnHard;

	private GameObject currentObstacle;
	private bool died;

	public float cameraSpeed = 0.2f;
	
	public float ScrollSpeed = 1.0f;
	public float ScrollLerpSpeed = 1.0f;
	
	public Camera camMain;

	public GameObject cloudToSpawn;
	public bool gaussianRandom = true;
	
	/// <summary>
	/// Holds the last spawn point: each spawn adds spaceBetweenObstacles to y, and in Gaussian mode
	/// the next x is offset from the previous one.
	/// </summary>
	private Vector3 obstaclePos = new Vector3(0.0f, 0.0f, 0.0f); //Position to spawn obstacle
	
	//Queues to add and delete obstacles
	private Queue<GameObject> queueObstacles = new Queue<GameObject>();
	private Queue<GameObject> queueClouds = new Queue<GameObject>();
	
	/// <summary>
	/// Camera height at which the next spawn is due; it starts at 0 and rises 12 per spawn.
	/// </summary>
	private float cameraSpawnTrigger;
	private bool isStarted;
	
	private float touchStart;
	private float camStart;
	private float camTarget;
	private int cloudModulus;
	
	void Start () {
		currentObstacle = obstacleToSpawnEasy;

		// The three initial spawns place obstacles at y 12, 24 and 36 before the camera moves.
		spawnObstacle();
		spawnObstacle();
		spawnObstacle();

		// Removing the handler first keeps it from being attached twice to the NPC's event.
		scriptNPC.OnDied -= new System.EventHandler(scriptNPC_OnDied);
		scriptNPC.OnDied += new System.EventHandler(scriptNPC_OnDied);

		StartCoroutine(Difficulty());
		DataService.IncreasePlayedGamesCount ();
	}

	void scriptNPC_OnDied(object sender, System.EventArgs e)
	{
		died = true;
		// Disabling the component stops Update; the died flag ends the Difficulty loop after its
		// next wait.
		enabled = false;
	}
	
	void Update () {
		//Always move camera, not npc
		if(scriptNPC.GetStarted())
		{
			Vector3 tempPos = new Vector3(camMain.transform.position.x, camMain.transform.position.y + cameraSpeed, camMain.transform.position.z);
			// Lerps toward a point cameraSpeed above the camera, so each frame it rises about
			// cameraSpeed * deltaTime * ScrollLerpSpeed.
			camMain.transform.position = Vector3.Lerp(camMain.transform.position,tempPos, Time.deltaTime * ScrollLerpSpeed);
		}

		// Any touch starts the NPC, but only the first touch drives the drag.
		if(Input.touchCount > 0)
		{
			scriptNPC.SetStarted();
			Touch touch = Input.GetTouch(0);
			
			// Taking the point relative to the camera measures finger movement on screen rather
			// than world height.
			Vector3 touchPoint = camMain.ScreenToWorldPoint(touch.position) - camMain.transform.position;
			float currentY = touchPoint.y;
			
			switch(touch.phase)
			{
				//Hold start position
			case TouchPhase.Began:
				touchStart = currentY;
				camStart = camMain.transform.position.y;
				break;

				//Track finger down
			case TouchPhase.Moved:
				// Dragging the finger down makes distance positive and puts camTarget above the
				// camera height recorded when the touch began.
				float distance = touchStart - currentY;
				camTarget = (distance*ScrollSpeed) + camStart;
				break;
			}
			
			float deltaDist = camMain.transform.position.y - camTarget;

			// The camera follows only a target above it and less than 15 units away, so downward
			// or very long drags are ignored.
			if(deltaDist < 0 && deltaDist > -15.0f)
			{
				float yBefore = camMain.transform.position.y;
				Vector3 tempPos = new Vector3(camMain.transform.position.x, camTarget, camMain.transform.position.z);
				camMain.transform.position = Vector3.Lerp(camMain.transform.position,tempPos, Time.deltaTime * ScrollLerpSpeed);
				
				// Clouds move half of the camera's drag step, which makes them lag behind the
				// obstacles.
				float differenceHere = camMain.transform.position.y - yBefore;
				
				foreach(GameObject cloud in queueClouds){
					cloud.transform.position = 
						new Vector3(cloud.transform.position.x, cloud.transform.position.y + differenceHere / 2, cloud.transform.position.z);
				}
			}
		}

		//Spawn and Delete Objects
		//Spawn when camera hits certain height
		if (camMain.transform.position.y >= cameraSpawnTrigger) {
			//In case of frame lag, spawn all necessary
			int count = (int) ((camMain.transform.position.y - cameraSpawnTrigger) / spaceBetweenObstacles);
			for (int i = 0; i < count; i++) {
				spawnObstacle();
				
				cameraSpawnTrigger += spaceBetweenObstacles;
			}
			
			//keep queue of certain size
			while(queueObstacles.Count >= 6){
				Destroy(queueObstacles.Dequeue());
			}
			
			while(queueClouds.Count >= 8){
				Destroy(queueClouds.Dequeue());
			}
		}
	}
	
	//Spawn Obstacle
	void spawnObstacle() {
		float x = 0.0f;
		
		if(gaussianRandom) {
			// The Gaussian x is the previous x plus a normal offset with a standard deviation of
			// 5, clamped below to ±5.
			x = obstaclePos.x + NextGaussianDouble(0, obstaclesExtreme);
		} else {
			// Uniform x in the range -5 to 5.
			x = Random.value * 2.0f * obstaclesExtreme - obstaclesExtreme;
		}
		
		//Horizontal bounds
		x = Mathf.Clamp(x, -obstaclesExtreme, obstaclesExtreme);
		
		//Spawn all objects at 0 for z
		obstaclePos.Set(x, obstaclePos.y + spaceBetweenObstacles, 0);
		
		//Instantiate obstacle and store in queue
		GameObject newObject = Instantiate(currentObstacle, obstaclePos, Quaternion.identity) as GameObject;
		queueObstacles.Enqueue(newObject);
		
		// Clouds appear on even spawn counts, at a random x between -10 and 10 and within 10 units
		// of the obstacle's height.
		if(cloudModulus % 2 == 0)
		{
			Vector3 cloudPos = new Vector3((Random.value * 20.0f - 10.0f), obstaclePos.y + Random.value * 20.0f - 10.0f, 0);
			GameObject newCloud = Instantiate(cloudToSpawn, cloudPos, Quaternion.identity) as GameObject;
			queueClouds.Enqueue(newCloud);
		}
		
		cloudModulus++;
	}
	
	//Create random gaussian function
	private static float NextGaussianDouble(float mean, float deviation)
	{
		float u, v, s;
		do
		{
			u = 2.0f * Random.value - 1.0f;
			v = 2.0f * Random.value - 1.0f;
			s = u * u + v * v;
		}
		while (s >= 1);
		
		float normalTransform = Mathf.Sqrt(-2 * Mathf.Log(s) / s);
		
		float z = u * normalTransform;
		return (z + mean) * deviation;
	}

	/// <summary>
	/// Polls every 0.1 s. The prefab switches to medium at camera heights of 200 to 299 and to hard
	/// at 500 to 599, and nothing switches it back. j counts polls: at polls 50, 100, 150, 200 and
	/// 250, NPC speed gains 0.1 and cameraSpeed gains 0.01, five steps in all.
	/// </summary>
	IEnumerator Difficulty()
	{
		long j = 0;
		while(!died)
		{
			//Checks every 10th of a second
			yield return new WaitForSeconds(0.1f);
			
			if((int)(camMain.transform.position.y) / 100 == 2)
			{
				currentObstacle = obstacleToSpawnMedium;
			}
			if((int)(camMain.transform.position.y) / 100 == 5)
			{
				currentObstacle = obstacleToSpawnHard;
			}

			j++;
			
			//Every 5 seconds
			if((j % 50 == 0) && j < 300)
			{
				scriptNPC.speed += 0.1f;
				cameraSpeed += 0.01f;
			}
		}
	}
}
