/*
 * Keeps up to ballNum balls in play by spawning one prefab instance every delayBeforeSpawn seconds
 * at a random x at height 300. Each ball goes into the static balls list, and the scripts that
 * destroy balls remove them from that list, which lets new balls spawn.
 */
using UnityEngine;
using System.Collections;

public class BallGenerator : MonoBehaviour {
	


	private int ballSize;
	

	public static ArrayList balls = new ArrayList();
	public int ballNum = 45;
	public float delayBeforeSpawn;
	private float spawnTimer;

	public GameObject prefab;
	private int ballSpawnPosY = 300;
	
	// Use this for initialization
	void Start () {
        ballSize = Ball.ballSize;
		spawnTimer = 0;
		// The static list outlives scene loads, so it is emptied when a new generator starts.
		balls.Clear();

	}
	
	// Update is called once per frame
	void Update () {

		spawnTimer += Time.deltaTime;
		int count = balls.Count;
		
		if (count < ballNum)
		{
			if (spawnTimer >= delayBeforeSpawn)
			{
				spawnBalls();
				// The timer resets only when a ball spawns. While the field is full it keeps
				// growing, so the first ball after a removal can spawn at once.
				spawnTimer = 0;
			}
		}

	}
	
	void initBalls()
	{
		for(int i = 0; i < ballNum; i++)
		{
			// Keeps the ball within -240..240 less half its size; with size 60 the x value falls
			// between -210 and 209.
			int ballPosX = UnityEngine.Random.Range(-240 + ballSize/2, 240 - ballSize/2);
			GameObject ball = (GameObject) Instantiate(prefab, new Vector3(ballPosX, ballSpawnPosY + ballSize*i, 0), prefab.transform.rotation);
			balls.Add(ball);
		}
	}
	
	void spawnBalls()
	{
		int ballPosX = UnityEngine.Random.Range(-240 + ballSize/2, 240 - ballSize/2);
		GameObject ball = (GameObject) Instantiate(prefab, new Vector3(ballPosX, ballSpawnPosY , 0), prefab.transform.rotation);
		balls.Add(ball);
	}


}
