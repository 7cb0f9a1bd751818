/*
 * Draws GUI text with a gray drop shadow, scaling positions, sizes and font size from the
 * reference layout into screen pixels with the factors OnSceneStart computes. Those factors start
 * at zero, so scaled text only appears once OnSceneStart has run.
 */
using UnityEngine;

public class MyGUI : MonoBehaviour
{
    #region Initialization
    public static void drawText() { }
    #endregion

    #region Helpers
    /// <summary>
    /// Multiplies each reference value by its axis factor; with SCALE_X and SCALE_Y both 2, (156,
    /// 711) becomes (312, 1422).
    /// </summary>
    private static Rect getRect ( int posX, int posY, int width, int height ) {
        return new Rect (
            posX * OnSceneStart.SCALE_X,
            posY * OnSceneStart.SCALE_Y,
            width * OnSceneStart.SCALE_X,
            height * OnSceneStart.SCALE_Y
        );
    }
    #endregion

    #region Shadowed Text
    public static void drawShadowedText ( string text, Rect rect, GUIStyle style ) {

        // Changes the caller's style in place, so passing the same style object twice scales its
        // font twice; 26 with SCALE_X 1.5 becomes 39.
        style.fontSize = (int)(style.fontSize * OnSceneStart.SCALE_X);

        // Scale rect 
        rect = getRect ( (int)rect.x, (int)rect.y, (int)rect.width, (int)rect.height );

        // The shadow offsets are in screen pixels and are not scaled.
        int shadowOffsetX = -1;
        int shadowOffsetY = 1;
        GUIStyle st = new GUIStyle ();
        st.fontSize = style.fontSize;
        st.normal.textColor = Color.gray;
        st.alignment = style.alignment;

        Rect rectShadow = rect;
        rectShadow.x += shadowOffsetX;
        rectShadow.y += shadowOffsetY;

        // The gray shadow is drawn first so the real text lands on top of it.
        GUI.Label ( rectShadow, text, st );
        GUI.Label ( rect, text, style );
    }
    #endregion
}
