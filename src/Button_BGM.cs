/*
 * On release, flips the global background-music flag instead of loading a level.
 */
using UnityEngine;

public class Button_BGM : Button {

	public override void onRelease()
    {
        if (Global.BGM_ON)
        {
            Global.BGM_ON = false;
        }
        else
        {
            Global.BGM_ON = true;
        }
    }
}
