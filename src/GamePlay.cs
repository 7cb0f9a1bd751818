/*
 * Runs a timed round. gameTime counts down, and at zero a new high score is saved to PlayerPrefs
 * and the GameOver scene loads. Points passed to addScore are held in scoreStorage and drained
 * into the shown score over several frames. Pause state and the pause menu are static, so buttons
 * can call Pause and Resume, and Update applies the pause by setting Time.timeScale.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour
{
    public static string highScoreKey = "HIGH_SCORE";
    public static string doneShowTutorial = "DONE_SHOW_TUTORIAL";

	public enum GameState { NORMAL, PAUSED };
	public float gameTime;
    /// <summary>
    /// Static, so GameOverScript can still read it after the scene changes.
    /// </summary>
    public static int score;

    int scoreStorage;


    public static bool isHighScore;

    int currentHighScore;
    public static GameObject pauseContainer;
    Vector3 originalGravity;

    FeverScript fScript;
	
	private GUIStyle gsTime;
    private GUIStyle gsScore;
	
	public static GameState gameState;
	// Use this for initialization
	void Start ()
	{
        scoreStorage = 0;

        AdmobAdManager.hideBanner();
        originalGravity = Physics.gravity;
		score = 0;
		gameState = GameState.NORMAL;

        currentHighScore = 0;
        pauseContainer = GameObject.Find("PauseContainer");
        fScript = gameObject.GetComponent<FeverScript>();

        pauseContainer.SetActive(false);
        if (PlayerPrefs.HasKey(highScoreKey))
        {
            currentHighScore = PlayerPrefs.GetInt(highScoreKey);
            Debug.Log("highScore =" + currentHighScore);
        }

        // Marks the tutorial as shown once gameplay starts.
        PlayerPrefs.SetString(doneShowTutorial, "true");
	 
	}


	// Update is called once per frame
	void Update ()
	{

        // Adds a tenth of the pending points each frame, at least 10 and never more than remains.
        // For example, 1200 pending adds 120, then 108, and below 100 pending it adds 10 per
        // frame.
        if (scoreStorage > 0)
        {
            int temp = scoreStorage / 10;
            if (temp < 10)
            {
                temp = 10;
            }
            if (scoreStorage < temp)
            {
                temp = scoreStorage;
            }

            score += temp;
            scoreStorage -= temp;
        }
		
        if (gameState == GameState.PAUSED)
        {
            // With timeScale at 0, deltaTime is 0, so the countdown and fever timer both stop.
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;

		    gameTime -= Time.deltaTime;
		
		    if (gameTime <= 0)
		    {
                // Flushes undrained points so the final score is complete before it is compared.
                score += scoreStorage;
                // Compared with the high score read at Start, not re-read from PlayerPrefs.
                if (score > currentHighScore)
                {
                    PlayerPrefs.SetInt(highScoreKey, score);
                    isHighScore = true;
                }
                else
                {
                    isHighScore = false;
                }
			    Application.LoadLevel("GameOver");
		    }
        }
	}
	
	void OnGUI()
	{
		
		
        gsScore = new GUIStyle();
        gsScore.richText = true;
		gsScore.fontSize = 26;
		gsScore.normal.textColor = Color.white;
		gsScore.alignment = TextAnchor.MiddleCenter;
		
		gsTime = new GUIStyle();
        gsTime.richText = true;
		gsTime.fontSize = 30;
		gsTime.normal.textColor = Color.white;
		gsTime.alignment = TextAnchor.MiddleCenter;

        MyGUI.drawShadowedText(getFormattedNumber(score), 
            new Rect(150, 70, 180, 40), gsScore);
        
        MyGUI.drawShadowedText("" + (int)gameTime, 
            new Rect(28, 67, 86, 86), gsTime);
	}

    /// <summary>
    /// Inserts thousands separators: counts the digits, then inserts commas from the right. 1234567
    /// has 7 digits and gets 2 commas, at index 4 and then index 1, giving 1,234,567. For 0 the
    /// digit count is 0 and (0 - 1) / 3 truncates to 0, so no commas are added.
    /// </summary>
    string getFormattedNumber(int num)
    {
        string ret = "";
        int temp = num;
        int len = 0;
        while (temp > 0)
        {
            temp /= 10;
            len++;
        }

        int numOfAddCommas = (len - 1) / 3;
        ret = "" + num;
        for (int i = 0; i < numOfAddCommas; i++)
        {
            ret = ret.Insert(len - (3 * (i + 1)), ",");
        }
        return ret;
    }

	public static bool getPause()
	{
		if (gameState == GameState.PAUSED)
			return true;
		return false;
	}
	
	/// <summary>
	/// Depends on pauseContainer having been found in Start; also shows the banner ad.
	/// </summary>
	public static void Pause()
	{
		
        pauseContainer.SetActive(true);
		gameState = GameState.PAUSED;

        AdmobAdManager.showBanner();
		
	}

    /// <summary>
    /// Pauses the round when the application is sent to the background.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            Pause();
        }
    }
	
	public static void Resume()
	{
        AdmobAdManager.hideBanner();
		
		pauseContainer.SetActive(false);
		gameState = GameState.NORMAL;
	}
	
	public void addTime(int v)
	{
		gameTime += v;
	}
	
	/// <summary>
	/// Points are tripled during fever and queued in scoreStorage rather than added to score
	/// directly.
	/// </summary>
	public void addScore(int v)
	{
		
		if (fScript.getState() == FeverScript.GameState.FEVER)
		{
			v *= 3;
		}
        scoreStorage += v;
	}

}
