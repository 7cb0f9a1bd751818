using UnityEngine;

public class Util : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    /// <summary>
    /// Example: screen height 1600, SCALE_Y 2, y 100 gives GUI y 750.
    /// </summary>
    public static Vector2 screenToGUICoordinates ( float x, float y ) {
        // (x, y) = (0, 0) is bottom left in Unity. We need to change to top left.
        y = Screen.height - y;

        // Convert to 800 x 480
        return new Vector2 (x / OnSceneStart.SCALE_X, y / OnSceneStart.SCALE_Y);
    }
}
