using UnityEngine;

public class TutorialScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Shown each time this scene loads, as on the title.
		AdmobAdManager.showBanner();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
