using UnityEngine;

public class _14_DestroyMe : MonoBehaviour 
{
	public float DestroyDelay;
	
	// Update is called once per frame
	void Update () 
	{
		// DestroyDelay is in seconds. Zero removes the object after the current frame.
		Destroy(gameObject,DestroyDelay);
	}
}
