using UnityEngine;

/// <summary>
/// Boss projectile that subtracts damage from the hero's HP on every frame it is within 10 units,
/// so total damage grows with frame rate and time spent in range.
/// </summary>
public class arrow_boss : MonoBehaviour {
    GameObject chara;
    float distance;
    public int damage;

	// Use this for initialization
	void Start () {
        chara = GameObject.Find("Chara");
    }
	
	// Update is called once per frame
	void Update ()
    {
        distance = Vector3.Distance(chara.transform.position, transform.position);
        if (distance < 10f)
        {
            chara_stat.charaCurHP -= damage;
        }
    }
}
