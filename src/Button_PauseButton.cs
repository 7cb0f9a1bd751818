using UnityEngine;

public class Button_PauseButton : Button {

	// Update is called once per frame
	public override void Update()
	{
		
		// Ignores input entirely while paused so the hidden pause button cannot be pressed again.
		if (GamePlay.getPause() == false)
			base.Update ();
	}
	public override void onRelease ()
	{
		if (GamePlay.getPause() == false)
			GamePlay.Pause();
	}
}
