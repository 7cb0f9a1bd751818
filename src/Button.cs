/*
 * Base class for clickable 2D buttons. Pressing the mouse over the button's own 2D collider shifts
 * it 3 units right and down and plays the click sound. Releasing over it calls onRelease, which by
 * default loads the level named in the level field. getHitObject drops the button back to NORMAL
 * whenever the pointer is off it, so dragging away cancels the release. Subclasses override
 * onRelease, or Update, to change what the button does.
 */
using UnityEngine;

public class Button : MonoBehaviour
{
	protected enum STATE
	{
		NORMAL,
		PRESSED
	}
	
	protected STATE state = STATE.NORMAL;
	
	public string level;
	bool isInput;

    public AudioClip onClickAC;
    private AudioSource audioSource;
	
	bool isInputDown;
	bool isInputUp;
	
	Vector3 oriPosition;
	
	void Start ()
	{
		state = STATE.NORMAL;
		oriPosition = gameObject.transform.position;

        audioSource = gameObject.AddComponent<AudioSource>();
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// The position is derived from state each frame, starting from the position recorded at
		// Start.
		switch(state)
		{
			
			case STATE.NORMAL:
				gameObject.transform.position = oriPosition;
				break;
			case STATE.PRESSED:
				Vector3 newPosition = new Vector3(oriPosition.x + 3, oriPosition.y -3, oriPosition.z);
				gameObject.transform.position = newPosition;
				break;
		}	
		

		
		if (Input.GetMouseButtonUp(0))
		{
            // A release off the button returns early, and getHitObject has already reset the
            // state.
            if (!getHitObject())
            {
                return;
            }
			if (state == STATE.PRESSED)
			{
				onRelease();
				state = STATE.NORMAL;
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
            if (!getHitObject())
            {
                return;
            }
			onPressed();
		}
		else if (Input.GetMouseButton(0))
		{
			// Called only for its side effect, so that leaving the button while the mouse is held
			// cancels the press.
			getHitObject();
		}
		
	}
	
	public virtual void onRelease()
	{
		
		
		
		Application.LoadLevel(level);
		
	}
	
	void onPressed()
	{
		state = STATE.PRESSED;


        if (onClickAC != null)
        {
            SoundManager.playSFX(audioSource, onClickAC);
        }

	}
	
    bool getHitObject()
    {
		
		// Tests the world point under the cursor against 2D colliders and treats only a hit on
		// this exact object as a hit.
		Vector3 temp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Collider2D hit = Physics2D.OverlapPoint (temp);
		if(hit == null)
		{
			state = STATE.NORMAL;
			return false;
		}
		bool ret= hit.gameObject == gameObject;
		if (!ret)
		{
			state = STATE.NORMAL;
		}
		return ret;
    }
	
}
