/*
 * Grows the object in x and y while fading its material alpha from 1 toward 0, then destroys the
 * object once vanishTime seconds have passed.
 */
using UnityEngine;

public class Animation_ExpandVanish : MonoBehaviour {

	public float vanishTime;
	public float maxScale;
	
	private float vanishTimer;
	private float scaleIncrement;

	
	// Use this for initialization
	void Start () {
		vanishTimer = 0;
		// Growth per second, so that a unit starting scale reaches maxScale after vanishTime; for
		// example, maxScale 3 and vanishTime 2 give 1 per second.
		scaleIncrement = (maxScale - 1) / vanishTime;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		vanishTimer += Time.deltaTime;
		
		
		// -----------------
		// Scale up
		Vector3 nScale = gameObject.transform.localScale;
		nScale.x += scaleIncrement * Time.deltaTime;
		nScale.y += scaleIncrement * Time.deltaTime;
		
		gameObject.transform.localScale = nScale;
		
		
		
		// -----------------
		// Reduce Alpha
		Color nCol = gameObject.renderer.material.color;
		// Alpha falls linearly with elapsed time, so it reaches 0 just as the destroy check below
		// fires.
		nCol.a = 1 - (vanishTimer / vanishTime);
		
		gameObject.renderer.material.color = nCol;
		
		// -----------------
		// Check destroy
		if (vanishTimer > vanishTime)
		{
			Object.Destroy(gameObject);
		}
	}
}
