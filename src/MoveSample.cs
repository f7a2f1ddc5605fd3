using UnityEngine;

public class MoveSample : MonoBehaviour
{
    //This is small example in moving a box along the X axis...
    void Start()
    {
        //Shows how to use the move/transformation demo script by calling the MoveBy function along the X axis with an easetype...
        iTween.MoveBy(gameObject, iTween.Hash("x", 2, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .1));
    }
}
