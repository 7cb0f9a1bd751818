using UnityEngine;

public class Global : MonoBehaviour
{
    /// <summary>
    /// Static, so the setting persists across scene loads; SoundManager checks BGM_ON every frame.
    /// </summary>
    public static bool BGM_ON = true;
    public static bool SFX_ON = true;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
