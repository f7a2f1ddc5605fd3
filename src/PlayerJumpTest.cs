/*
 * A click on the object starts a jump by setting the animator flags and pushing the rigidbody up.
 * The next collision switches to landing, and clicks are accepted again a quarter second later.
 */
using UnityEngine;

public class PlayerJumpTest : MonoBehaviour {

	private Animator anim;
	private Rigidbody rb;
	private bool jump;
	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator> ();
		rb = GetComponent<Rigidbody> ();
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnMouseDown()
	{
		if (!jump) 
		{
			jump = true;
			anim.SetBool ("jump", true);
			anim.SetBool ("land", false);
			rb.AddForce(Vector3.up * 200);
		}
	}

	void OnCollisionEnter()
	{
		if (jump) 
		{
			Invoke ("JumpReset", 0.25f);
			anim.SetBool ("jump", false);
			anim.SetBool ("land", true);
		}
	}
	void JumpReset()
	{
		jump = false;
	}
}
