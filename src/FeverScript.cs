/*
 * Counts balls destroyed in normal play and shows that count as the width of a gauge. When the
 * count passes feverBallDestroyed, the state switches to FEVER for feverTime seconds: the
 * background and music change, frenzyPrefab is spawned, and GamePlay gets 5 more seconds. During
 * fever the gauge stays full and addDestroyedBall ignores new counts. GamePlay and ChainScript
 * read getState to triple scores and to choose the break sound.
 */
using UnityEngine;

public class FeverScript : MonoBehaviour {

	public enum GameState { NORMAL, FEVER };
	
	private int destroyedBallCounter;
	private float feverTimer;
	public GameObject feverGauge;
	public int feverBallDestroyed;
	public int feverTime;

    public AudioClip ac_normal;
    public AudioClip ac_fever;

	private GameState gState;
	private GamePlay gpScript;
	public GameObject frenzyPrefab;
    
    public GameObject backgroundImage;

    public Sprite normalBG;
    public Sprite frenzyBG;

	// Use this for initialization
	void Start ()
	{
		gState = GameState.NORMAL;
		feverTimer = 0;
		destroyedBallCounter = 0;
		gpScript = gameObject.GetComponent<GamePlay>();
	}
	
	// Update is called once per frame
	void Update ()
	{

		Vector3 scale = feverGauge.transform.localScale;
		switch(gState)
		{
			case GameState.NORMAL:		
			   // The cast avoids integer division: 15 of 30 balls gives 0.5. On the frame the
			   // count passes the threshold the value can be a little over 1.
			   scale.x = (float)destroyedBallCounter / feverBallDestroyed;
			   // The comparison is strictly greater, so reaching exactly feverBallDestroyed does
			   // not start fever yet.
			   if (destroyedBallCounter > feverBallDestroyed)
			   {

                   backgroundImage.GetComponent<SpriteRenderer>().sprite = frenzyBG;
				   Instantiate(frenzyPrefab, frenzyPrefab.transform.position, frenzyPrefab.transform.rotation);
				   gpScript.addTime(5);
				   gState = GameState.FEVER;
				   // The counter resets so the gauge starts empty once fever ends.
				   destroyedBallCounter = 0;

                   audio.clip = ac_fever;
                   audio.Play();
			   }
			   break;
			   
			case GameState.FEVER:
				scale.x = 1;
				// Uses deltaTime, so fever time stands still while GamePlay holds timeScale at 0.
				feverTimer += Time.deltaTime;
				if (feverTimer > feverTime)
				{

                    backgroundImage.GetComponent<SpriteRenderer>().sprite = normalBG;
					gState = GameState.NORMAL;
					feverTimer = 0;
                    
                    audio.clip = ac_normal;
                    audio.Play();
				}

                break;
		}
		
		
		
		feverGauge.transform.localScale = scale;
	}
    public void addDestroyedBall(int v)
    {
        // Balls destroyed during fever do not count toward the next fever.
        if (gState == GameState.FEVER)
            return;
        destroyedBallCounter += v;
    }

    public GameState getState()
    {
        return gState;
    }
}
