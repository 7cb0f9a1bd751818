/*
 * On release, flips the global sound-effects flag instead of loading a level.
 */
using UnityEngine;

public class Button_SFX : Button {

	public override void onRelease()
    {
        if (Global.SFX_ON)
        {
            Global.SFX_ON = false;
        }
        else
        {
            Global.SFX_ON = true;
        }
    }
}
