/*
 * While the animator's attackChk is true, fires the arrow prefab from the crossbow's position
 * along this object's facing every arrowWait seconds; each shot lives one second.
 */
using UnityEngine;

public class monster_range : MonoBehaviour {

    public GameObject arrow;
    public GameObject crossbow;

    public float arrowTime;
    public float arrowWait;

    void Start()
    {
        
    }

    void Update()
    {
        if(GetComponent<Animator>().GetBool("attackChk"))
        {
            // arrowTime advances only while attacking and is not reset when the attack stops, so
            // the next attack can fire sooner than arrowWait.
            arrowTime += Time.deltaTime;

            if (arrowTime >= arrowWait)
            {
                GameObject bullet = Instantiate(arrow, new Vector3(crossbow.transform.position.x, crossbow.transform.position.y, crossbow.transform.position.z), transform.rotation);
                arrowTime = 0f;
                Destroy(bullet, 1f);
            }
        }
        
    }
}
