/*
 * Toggles the Animator's "open" bool each time the mouse is pressed on this object's collider,
 * switching between open and closed.
 */
using UnityEngine;

public class OpenAnimTest : MonoBehaviour {

	Animator anim;
	bool open;

	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator> ();
	}

	void OnMouseDown()
	{
		if (!open) 
		{
			open = true;
			anim.SetBool ("open", open);
		} 
		else 
		{
			open = false;
			anim.SetBool ("open", open);
		}
	}
}
