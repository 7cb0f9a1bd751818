/*
 * While the fire button is held, destroys any object tagged Ball under the pointer and removes it
 * from BallGenerator.balls, with no scoring or chain rules.
 */
using UnityEngine;

public class ClickAndDestroy : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetButton("Fire1"))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		    RaycastHit hit;
			
		    if (Physics.Raycast(ray, out hit))
		    {
			    GameObject objectHit = hit.transform.gameObject;
			
                if (objectHit.tag == "Ball")
                {
			        Debug.Log("Destroying sphere");
			        Destroy(objectHit);
                    BallGenerator.balls.Remove(objectHit);
                }
		    }
        }
	}
}
