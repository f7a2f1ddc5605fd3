/*
 * Fires the arrow prefab from its own position and facing every third of a second, and each shot
 * lasts 2 seconds. A monster entering its trigger receives an impulse.
 */
using UnityEngine;

public class sentry : MonoBehaviour {

    public GameObject sentry_body;
    public GameObject arrow;

    private float arrowTime;
    private float arrowWait;

    void Start()
    {
        // Starting halfway to arrowWait makes the first shot come after 1/6 s instead of a full
        // interval.
        arrowTime = 1f/6f;
        arrowWait = 2f / 6f;
    }

    void Update()
    {
        arrowTime += Time.deltaTime;

        if(arrowTime >= arrowWait)
        {
            GameObject bullet = Instantiate(arrow, transform.position, transform.rotation);
            arrowTime = 0f;
            Destroy(bullet, 2f);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "monster")
        {
            // The vector points from the monster to the sentry, so the impulse moves the monster
            // toward it with a strength of distance times 50; the monster needs a Rigidbody.
            Vector3 force = transform.position - col.transform.position;
            col.GetComponent<Rigidbody>().AddForce(force * 50f, ForceMode.Impulse);
        }
    }
}
