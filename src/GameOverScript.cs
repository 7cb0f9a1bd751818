/*
 * Game-over screen. Reads the final score and high-score flag left in GamePlay's statics and shows
 * the banner ad. For a new high score it plays a sound and shows the object named highscoreText;
 * otherwise it hides that object. OnGUI then draws the score each frame.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour
{

    int highScore;
    int score;
    bool isHighScore;

    GameObject highScoreText;


    public AudioClip highScoreSFX;
	// Use this for initialization
	void Start ()
    {
     

        AdmobAdManager.showBanner();
        score = GamePlay.score;
        if(PlayerPrefs.HasKey(GamePlay.highScoreKey))
        {
            highScore = PlayerPrefs.GetInt(GamePlay.highScoreKey);
        }

        isHighScore = GamePlay.isHighScore;
        
        // Requires an object named highscoreText with a renderer in this scene.
        highScoreText = GameObject.Find("highscoreText");
        
        if (isHighScore)
        {
            SoundManager.playSFX(audio, highScoreSFX);
            highScoreText.renderer.enabled = true;
            

        }
        else
        {

            highScoreText.renderer.enabled = false;
        }
        // The static flag is cleared so that it is only true again after GamePlay sets it.
        GamePlay.isHighScore = false;


	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
        GUIStyle scoreStyle = new GUIStyle();
        scoreStyle.richText = true;
        scoreStyle.fontSize = 26;
        scoreStyle.normal.textColor = Color.white;
        scoreStyle.alignment = TextAnchor.MiddleCenter;

        MyGUI.drawShadowedText("" + score, new Rect(148, 310, 186, 41), scoreStyle);

	}
}
