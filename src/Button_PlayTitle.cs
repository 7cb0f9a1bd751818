/*
 * On release, loads the scene named by TitleScript.nextScene instead of the level field.
 */
using UnityEngine;

public class Button_PlayTitle : Button
{

	public override void onRelease()
    {
        Debug.Log(TitleScript.nextScene);
        Application.LoadLevel(TitleScript.nextScene);

    }
}
