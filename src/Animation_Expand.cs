/*
 * Makes the object pulse along x: each frame a counter grows by speed, and the x scale becomes the
 * starting x plus sin(counter) times expandMax.
 */
using UnityEngine;

public class Animation_Expand : MonoBehaviour {

	public float expandMax;
	public float speed;

	private float i;
	private Vector3 s; //scale

	void Start () {
		s = gameObject.transform.localScale;
	}
	
	void Update () {
		i += speed;
		if (i > 10000)
			i = 0;

		// i -- 0~10000
		
		float a = Mathf.Sin (i) * expandMax;
		
		Vector3 ns = new Vector3(s.x + a, s.y, s.z); // new scale
		gameObject.transform.localScale = ns;
	}
}
