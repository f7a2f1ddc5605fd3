using UnityEngine;

public class SlimeMoveTest : MonoBehaviour {

	// Update is called once per frame
	void Update ()
	{
		// Per-frame steps with no deltaTime, so the circle it walks gets faster with a higher
		// frame rate.
		transform.Translate (Vector3.forward/60);
		transform.Rotate (Vector3.up * 1.5f);
	}
}
