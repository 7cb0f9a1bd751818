using UnityEngine;

public class DisableBGM : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
        // This marker shows only while music is off.
        if (Global.BGM_ON)
        {
            gameObject.renderer.enabled = false;
        }
        else
        {
            gameObject.renderer.enabled = true;
        }
	}
}
