/*
 * Sinks along its own down axis at 5 units a second and is destroyed one second after spawning.
 */
using UnityEngine;

public class monster_effect : MonoBehaviour {

    void Start()
    {
        Destroy(gameObject, 1f);
    }

    void Update()
    {
        transform.Translate(Vector3.down * 5f * Time.deltaTime, Space.Self);
    }
}
