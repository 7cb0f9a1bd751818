using UnityEngine;

public class DestroyedParticle : MonoBehaviour
{
	private ParticleSystem thisPS;
	
	// Use this for initialization
	void Start ()
	{
		thisPS = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Frees the particle object once all its particles have finished.
		if(thisPS && !thisPS.IsAlive())
		{
			Destroy(gameObject);
		}
	}
}
