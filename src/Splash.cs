using UnityEngine;

public class Splash : MonoBehaviour {

	/// <summary>
	/// Seconds, set in the Inspector. Zero or less loads Title on the first frame.
	/// </summary>
	public float splashTimer;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        splashTimer -= Time.deltaTime;
        if (splashTimer <= 0.0f)
            Application.LoadLevel("Title");
	}
}
