/*
 * Gives each ball one of four random types, each with its own colour, at Start. Other code
 * compares balls by getBallType and toggles a highlight with setIsPicked. Update reapplies either
 * the base colour or the brighter picked colour every frame, so the highlight follows the flag.
 */
using UnityEngine;
using System;

public class Ball : MonoBehaviour {

    /// <summary>
    /// Static so that BallGenerator can use the same size for its spawn margins.
    /// </summary>
    public static int ballSize = 60;
	
	public enum BallType { RED, GREEN, BLUE, YELLOW };



	bool isPicked = false;
	Color defColor;
	Color pickedColor;


	private BallType ballType;
	
	public Material material;


    private GameObject thisBall;

	void Start () {
        thisBall = this.transform.gameObject;


		thisBall.renderer.material = material;

        
        // ----------------
        //generate ball Type
		switch (UnityEngine.Random.Range(0, 4))
		{
			case 0:
				ballType = BallType.RED;
				thisBall.renderer.material.color = Color.red;
				break;
			case 1:
				ballType = BallType.GREEN;
				thisBall.renderer.material.color = Color.green;
				break;
			case 2:
				ballType = BallType.BLUE;
				thisBall.renderer.material.color = Color.blue;
				break;
			case 3:
				ballType = BallType.YELLOW;
				thisBall.renderer.material.color = Color.yellow;
				break;

		}

		// defColor keeps the random colour, and pickedColor is the same colour raised by 0.5 in
		// each channel, giving a lighter tint.
		defColor = thisBall.renderer.material.color;
		pickedColor = defColor;
		pickedColor.r += 0.5f;
		pickedColor.g += 0.5f;
		pickedColor.b += 0.5f;
	}

    public Color getColor()
    {
        // Returns the colour currently shown, which is pickedColor while the ball is picked.
        return thisBall.renderer.material.color;
    }

	public BallType getBallType()
	{
		
		return ballType;
	}

    public void setIsPicked(bool v)
    {
        isPicked = v;
    }
	// Update is called once per frame
	void Update () {
		
     
        // --------------------
        // For color and selected
        
        if (isPicked)
        {
            thisBall.renderer.material.color = pickedColor;
        }
        else
        {
            thisBall.renderer.material.color = defColor;
        }
        
	}
}
