using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty behaviour; it only serves as a component on the monster UI object.
/// </summary>
public class ui_monster : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
