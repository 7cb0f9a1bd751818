/*
 * On release, resumes play through GamePlay, but only if the game is currently paused.
 */
using UnityEngine;

public class Button_ResumeButton : Button {

	public override void onRelease ()
	{
		if (GamePlay.getPause())
			GamePlay.Resume();
	}
}
