using UnityEngine;

public class PlatformLiftTest : MonoBehaviour {

	private Vector3 startPos;
	private float sinFloat;
	// Use this for initialization
	void Start ()
	{
		startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Sin mapped from -1..1 to 0..1, so the platform rises up to 1 unit above its start and
		// back.
		sinFloat = Mathf.Sin (Time.time)/2 + 0.5f;
		transform.position = startPos + new Vector3(0, sinFloat, 0);
	}
}
