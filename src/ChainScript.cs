/*
 * Lets the player drag across neighbouring balls of the same type to build a chain. It draws line
 * segments between the chained balls, highlights them, and shows the chain length near the last
 * ball. When the button is released, a chain of three or more is destroyed. Each of its balls
 * leaves BallGenerator.balls and spawns a particle in its colour, a break sound plays according to
 * FeverScript's state, and the chain's score goes to GamePlay while its length goes to
 * FeverScript. Shorter chains are only unhighlighted and cleared. FeverScript and GamePlay must be
 * on the same object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChainScript : MonoBehaviour {

	/// <summary>
	/// The greatest distance allowed between one chained ball and the next.
	/// </summary>
	public float distPerBalls;
	
	public AudioClip ballBreakAC;
	public AudioClip frenzyBallBreakAC;
	

	
	public GameObject linePrefab;
	public GameObject destroyedBallParticle;
	

	public int lineWidth;
	private int chainCurSize;
	private int chainPrevSize;

	/// <summary>
	/// Ball GameObjects in the order they were dragged over; lines holds the line objects drawn
	/// between consecutive balls.
	/// </summary>
	ArrayList currentChain = new ArrayList();
	ArrayList lines = new ArrayList();
	FeverScript fScript;
	GamePlay gpScript;

    /// <summary>
    /// Indexed by chain length; only entries 3 to 49 are filled in Start.
    /// </summary>
    int[] scoreList = new int[50];
	// Use this for initialization
	void Start () {
		chainCurSize = chainPrevSize = 0;
		fScript = gameObject.GetComponent<FeverScript>();
		gpScript = gameObject.GetComponent<GamePlay>();

        int prev = 0;
        for (int i = 3; i < 50; i++)
        {
            // Each entry adds i*100 to the previous one: 3 gives 300, 4 gives 700, 5 gives 1200.
            scoreList[i] = (i * 100) + prev;
            prev = scoreList[i];
            Debug.Log("" + i + "  , " + scoreList[i]);
        }
	}
	
	// Update is called once per frame
	void Update () {

		chainCurSize = currentChain.Count;
		// Lines and highlights are rebuilt only when the chain length changes, not every frame.
		if (chainPrevSize != chainCurSize)
		{
			resetLines();
			for (int i = 0; i < currentChain.Count - 1; i++)
			{
				GameObject newObj = (GameObject) Instantiate(linePrefab, transform.position,transform.rotation);
				LineRenderer line = newObj.GetComponent<LineRenderer>();

				lines.Add(newObj);
				line.SetWidth(lineWidth, lineWidth);
				
				GameObject curBall = (GameObject) currentChain[i];
				GameObject nextBall = (GameObject) currentChain[i+1];
				
                Vector3 cur = new Vector3(curBall.transform.position.x, curBall.transform.position.y, -100);
                Vector3 next = new Vector3(nextBall.transform.position.x, nextBall.transform.position.y, -100);
				line.SetPosition(0, cur);
				line.SetPosition(1, next);
				
			}
            // Every chained ball is marked picked; a ball dropped by backtracking is unmarked in
            // checkBallValidity.
            for (int i = 0; i < currentChain.Count; i++)
            {
                GameObject ball = (GameObject)currentChain[i];
                ball.GetComponent<Ball>().setIsPicked(true);
            }
		}
		
		chainPrevSize = chainCurSize;
		
		
		// The chain display is still updated while the game is paused, but input is ignored.
		if (GamePlay.getPause())
			return;
        if (Input.GetButton("Fire1"))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		    RaycastHit hit;
			
			
		    // Uses a 3D raycast, so balls need 3D colliders, unlike the 2D check that Button uses.
		    if (Physics.Raycast(ray, out hit))
		    {
			    GameObject objectHit = hit.transform.gameObject;

                if (objectHit.tag == "Ball")
                {
				    checkBallValidity(objectHit);

                }
		    }
        }


        if (Input.GetButtonUp("Fire1"))
        {
            Debug.Log("x: " + Input.mousePosition.x + ",y: " + Input.mousePosition.y);
			int chainSize = currentChain.Count;
			
			if (chainSize >= 3)
			{
				for (int i = 0; i < chainSize; i++)
				{
					GameObject ball =  (GameObject) currentChain[i];

					// Removing the ball from the shared list frees a slot for BallGenerator to
					// spawn a replacement.
					BallGenerator.balls.Remove(ball);
					Destroy(ball);
					
					// Destroy waits until the end of the frame, so this ball's components and
					// position can still be read here. startColor is set on the prefab's system
					// before Instantiate, so the new copy takes this ball's colour.
					ParticleSystem ps = destroyedBallParticle.GetComponent<ParticleSystem>();
                    Ball ball_script = ball.GetComponent<Ball>();

                    ps.startColor = ball_script.getColor();
					Instantiate(destroyedBallParticle, ball.transform.position,ball.transform.rotation);

					

				}

                if (fScript.getState() == FeverScript.GameState.NORMAL)
                {
                    SoundManager.playSFX(audio, ballBreakAC);
                }
                else 
                {
                    SoundManager.playSFX(audio, frenzyBallBreakAC);
                }

                // This is the base score; GamePlay triples it during fever.
                gpScript.addScore(scoreList[chainSize]);
				fScript.addDestroyedBall(chainSize);
            }

            // Runs on every release, including chains shorter than three, so no highlight is left
            // behind.
            for (int i = 0; i < currentChain.Count; i++)
            {
                GameObject ball = (GameObject)currentChain[i];
                ball.GetComponent<Ball>().setIsPicked(false);
            }
			currentChain.Clear();
			resetLines();
        }
	}
	/// <summary>
	/// Returns 100 per ball plus, above three balls, the score for one fewer ball; the loop assigns
	/// that same value on each pass. For example, 3 gives 300, 4 gives 400 + 300 = 700, and 5 gives
	/// 500 + 700 = 1200, which matches scoreList.
	/// </summary>
	public int calculateScore(int ballDestroyed)
	{
        int tempScore = ballDestroyed * 100;
        int score = 0;
        int minChangeBallNum = ballDestroyed - 3;
        int extraScore = 0;
        for (int i = 0; i < minChangeBallNum; i++)
        {
            extraScore = calculateScore(ballDestroyed - 1);
        }

        score += tempScore + extraScore;
        return score;
	}
	
	void OnGUI()
	{
		// The count is drawn only for chains of three or more, offset left of and above the last
		// ball.
		chainCurSize = currentChain.Count;
		if (chainCurSize > 2)
		{
			GameObject tempObj = (GameObject)currentChain[currentChain.Count-1];
			
			Vector3 tempVec = tempObj.transform.position;
			tempVec.x -= 12;
			tempVec.y += 40;
			Vector3 screenVec = Camera.main.WorldToScreenPoint(tempVec);

            GUIStyle chainStyle = new GUIStyle();
            chainStyle.richText = true;
            chainStyle.fontSize = 25;
            chainStyle.normal.textColor = Color.white;
            chainStyle.alignment = TextAnchor.MiddleCenter;

			Vector2 guiCoords = Util.screenToGUICoordinates(screenVec.x, screenVec.y);

            MyGUI.drawShadowedText("" + chainCurSize,
                new Rect(guiCoords.x, guiCoords.y, 50, 50), chainStyle);
		}
	}

	/// <summary>
	/// Runs on every frame the pointer is over a ball while the button is held. The first ball
	/// always starts a chain, and a ball of a different type from the last one is ignored. Moving
	/// back onto the second-to-last ball removes the last one, which undoes a step. Otherwise a
	/// ball within distPerBalls of the last one is added, unless it is already in the chain.
	/// </summary>
	void checkBallValidity(GameObject objectHit)
	{
		if (currentChain.Count == 0)
		{
			currentChain.Add(objectHit);
			return;
		}
		
		Ball ballHit = objectHit.GetComponent<Ball>();
		GameObject lastBall = (GameObject)  currentChain[currentChain.Count -1];
		Ball ballActual = lastBall.GetComponent<Ball>();
		
		if (ballHit.getBallType() != ballActual.getBallType())
		{
			return;
		}
		
		if (currentChain.Count > 1)
		{
			GameObject tempball = (GameObject)  currentChain[currentChain.Count -2];
			
			// Backtracking: the pointer has returned to the previous ball, so the last ball is
			// unhighlighted and dropped.
			if (tempball == objectHit)
			{
                (currentChain[currentChain.Count - 1] as GameObject).GetComponent<Ball>().setIsPicked(false);

                currentChain.RemoveAt(currentChain.Count - 1);
			
				return;
			}
		}
		float dist = Vector3.Distance(objectHit.transform.position, lastBall.transform.position);
		if (dist > distPerBalls)
		{
			return;
		}
		
		bool exist = false;
		
		// Duplicates are rejected, so hovering over the last ball or looping back onto an earlier
		// ball adds nothing.
		for (int i = 0; i < currentChain.Count; i++)
		{
			if (currentChain[i] == objectHit)
			{	
				exist = true;
			}
		}
		if (!exist)
		{
			currentChain.Add(objectHit);
		}

	}
	
	/// <summary>
	/// Destroys every drawn line object and empties the list, so the lines can be rebuilt from
	/// scratch.
	/// </summary>
	void resetLines()
	{
		for (int i = 0; i < lines.Count; i++)
		{
			GameObject temp = (GameObject) lines[i];
			Destroy(temp);
		}
		
		lines.Clear();
	}
}
