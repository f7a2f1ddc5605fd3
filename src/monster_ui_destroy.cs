/*
 * Destroys its object two seconds after ui_fade reports downWorld or upWorld.
 */
using UnityEngine;

public class monster_ui_destroy : MonoBehaviour {

    void Start()
    {

    }

    void Update()
    {
        if (ui_fade.downWorld || ui_fade.upWorld)
        {
            Destroy(gameObject, 2);
        }
    }
}
