using UnityEngine;

public class DisableSFX : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
        // This marker shows only while sound effects are off.
        if (Global.SFX_ON)
        {
            gameObject.renderer.enabled = false;
        }
        else
        {
            gameObject.renderer.enabled = true;
        }
	}
}
