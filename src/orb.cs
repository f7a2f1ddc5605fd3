/*
 * A spinning pickup. When the Player touches it, it destroys itself, sets the static get_orb and
 * adds pt to charaPOINT. A final_orb sets ui_text.final, while any other orb counts into
 * ui_text.ORB and, on floor 32, lifts the character to a spawn point of spawn_IceAge.
 */
using UnityEngine;

public class orb : MonoBehaviour {
	
	public int pt;

    private GameObject chara;

    public static bool get_orb = false;

	void Start () {
        chara = GameObject.Find("Chara");
	}
	
	void Update () {
        // Five degrees per frame, so the spin speed follows the frame rate.
        transform.Rotate(Vector3.up * 5f);
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            if(tag == "final_orb")
            {
                ui_text.TEXT = "Get Diablo's Key!";
                // Destroy takes effect after the current frame, so the lines after it still run.
                Destroy(gameObject);
                get_orb = true;

                ui_text.final = true;
            }
            else
            {
                ui_text.TEXT = "Get Orb!";
                Destroy(gameObject);
                get_orb = true;
                ui_text.ORB++;

                if(ui_text.FLOOR == 32)
                {
                    // The first row of spawn_IceAge.chara_pos supplies x and z; y is fixed at 100.
                    chara.transform.position = new Vector3(spawn_IceAge.chara_pos[0,0], 100f, spawn_IceAge.chara_pos[0,1]);
                }
            }
            

            chara_stat.charaPOINT += pt;
        }
    }
}
