using UnityEngine;

public class RotateSample : MonoBehaviour
{
    //This is small example in rotating a box along the X axis...
    void Start()
    {
        //Shows how to use the move/transformation demo script by calling the RotateBy function along the X axis with an easetype...
        iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
    }
}
