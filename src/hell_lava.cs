/*
 * Damages the player while they touch this lava. Contact sets burn. Update then takes 50 HP and
 * spawns the effect at the player, waits damage_cool seconds and clears burn, so continued contact
 * starts a new cycle.
 */
using UnityEngine;

public class hell_lava : MonoBehaviour {
	public GameObject effect;
	int damage = 50;
	float damage_cool = 1.0f;
	float cooldown;
	GameObject chara;
	Transform playertr;
	bool burn;

	// Use this for initialization
	void Start () {
		chara = GameObject.Find("Chara");
		playertr = chara.GetComponent<Transform>();
		cooldown = damage_cool;
	}
	
	// Update is called once per frame
	void Update () {
		if(burn){
			// Cooldown equal to damage_cool marks a fresh cycle. The first decrement moves it off
			// that exact value, so damage lands once per cycle.
			if(cooldown == damage_cool){
				chara_stat.charaCurHP -= damage;
				Instantiate(effect, new Vector3(playertr.position.x, playertr.position.y, playertr.position.z), transform.rotation);
				cooldown -= Time.deltaTime;
			}else if(cooldown <= 0){
				cooldown = damage_cool;
				burn = false;
			}else{
				cooldown -= Time.deltaTime;
			}
		}
	}

	void OnCollisionStay(Collision col){
		if(col.gameObject.tag == "Player"){
			burn = true;
		}
	}

}
