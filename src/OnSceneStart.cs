/*
 * Computes, once per run, screen scale factors and a camera aspect from a 480x800 portrait or
 * 800x480 landscape reference size, and applies that aspect to the main camera in every scene.
 */
using UnityEngine;

public class OnSceneStart : MonoBehaviour
{

    #region Attributes
    public static float SCALE_X;
    public static float SCALE_Y;
    public static float CAMERA_ASPECT;

    private float screenWidth;
    private float screenHeight;

    /// <summary>
    /// Static, so the computation is skipped in later scenes.
    /// </summary>
    private static bool IS_CALLED = false;
    #endregion

    // Use this for initialization
    void Start () { 
        OnlyOnce ();
        Camera.main.aspect = CAMERA_ASPECT;
    }

    private void OnlyOnce () {
        Debug.Log ( "Only Once called" );

        if (IS_CALLED) {
            return;
        }
        IS_CALLED = true;

        // Landscape on a 1600x960 screen gives SCALE_X 2, SCALE_Y 2 and aspect 800/480, about
        // 1.67.
        if (Screen.orientation == ScreenOrientation.Portrait) {
            this.screenWidth = 480f;
            this.screenHeight = 800f;
        } else {
            this.screenWidth = 800f;
            this.screenHeight = 480f;
        }

        OnSceneStart.CAMERA_ASPECT = this.screenWidth / this.screenHeight;
        OnSceneStart.SCALE_X = Screen.width / this.screenWidth;
        OnSceneStart.SCALE_Y = Screen.height / this.screenHeight;
    }
}
