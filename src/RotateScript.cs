using UnityEngine;

public class RotateScript : MonoBehaviour {

	// Update is called once per frame
	void Update () 
	{
		
		// A fixed 5 degrees per frame, so the spin speed depends on the frame rate.
		transform.Rotate (Vector3.up * 5);
	}
}
