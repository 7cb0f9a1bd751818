using UnityEngine;

public class LineRendererScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Requires an object named "Line" with a LineRenderer in the scene.
		LineRenderer obj = GameObject.Find ("Line").GetComponent<LineRenderer>();
		// Sets the start and end width of the line to 10.
		obj.SetWidth(10.0f, 10.0f);
		// Two points for each of the two lines.
		obj.SetVertexCount(4);

		for (int i = 0; i < 2; i++) {
			Vector3 from = new Vector3(0+(50*i), 0.0f, 0.0f);
			Vector3 to = new Vector3(0+(50*i), 200f, 0.0f);
			obj.SetPosition (i+i, from);
			obj.SetPosition (i+i+1, to);
		}

	} 
	
	// Update is called once per frame
	void Update () {
	}
}
