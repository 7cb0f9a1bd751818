/*
 * Shows the banner ad, loads the stored high score and picks the next scene.
 */
using UnityEngine;

public class TitleScript : MonoBehaviour {
    public static string nextScene;
    int highscore;
	// Use this for initialization
	void Start () {
		AdmobAdManager.showBanner();
		
		// Without a saved score, highscore stays 0.
		if(PlayerPrefs.HasKey(GamePlay.highScoreKey)){
			highscore = PlayerPrefs.GetInt(GamePlay.highScoreKey);
		}

		// Only whether the key exists matters; its value is never read.
		if(PlayerPrefs.HasKey(GamePlay.doneShowTutorial)){
			nextScene = "GamePlay";
		}else{
			nextScene = "Tutorial";
		}
	}

	// Update is called once per frame
	void Update () {
	}

	void OnGUI(){
		GUIStyle style = new GUIStyle();
		style.richText = true;
		style.fontSize = 26;
		style.normal.textColor = Color.white;
		style.alignment = TextAnchor.MiddleCenter;
		// The rect is in reference units and is scaled inside drawShadowedText.
		MyGUI.drawShadowedText(string.Empty+highscore, new Rect(156, 711, 186, 41), style);
	}
}
