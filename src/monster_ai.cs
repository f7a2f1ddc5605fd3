/*
 * Moves a monster toward the player with a NavMeshAgent and sets its Animator flags from the
 * distance each frame. findChk is set inside find_distance and attackChk inside attack_distance;
 * otherwise both are cleared and the agent is held in place. A monster tagged monster_bomb that
 * reaches attack range stops and starts a timer that sets deathChk after bomb_cool seconds.
 */
using UnityEngine;
using UnityEngine.AI;

public class monster_ai : MonoBehaviour {

    GameObject chara;
    Transform monstertr;
    Transform playertr;
    NavMeshAgent nvAgent;
    float distance;
    public float find_distance;
    public float attack_distance;
    bool bomb;
    public float bomb_cool;
    float bombcool;

	void Start() {

        chara = GameObject.Find("Chara");
        monstertr = GetComponent<Transform>();
        playertr = chara.GetComponent<Transform>();
        nvAgent = GetComponent<NavMeshAgent>();
        bombcool = 0;
    }

	void Update () {

        distance = Vector3.Distance(playertr.position, transform.position);

        // bomb is never cleared, so once it is armed the timer keeps running even if the player
        // moves away.
        if (bomb)
        {
            bombcool += Time.deltaTime;
            if (bombcool >= bomb_cool)
            {
                GetComponent<Animator>().SetBool("deathChk", true);
            }
        }

        if (distance <= (find_distance))
        {
            GetComponent<Animator>().SetBool("findChk", true);
            nvAgent.destination = playertr.position;

            if (distance <= (attack_distance))
            {
                GetComponent<Animator>().SetBool("attackChk", true);
                if (this.tag == "monster_bomb")
                {
                    nvAgent.Stop();
                    bomb = true;
                }
            }
            else
            {
                GetComponent<Animator>().SetBool("attackChk", false);
            }
        }
        else
        {
            GetComponent<Animator>().SetBool("findChk", false);
            GetComponent<Animator>().SetBool("attackChk", false);
            nvAgent.destination = transform.position;
        }

        // Checked last, so a dead monster's flags stay off whatever the distance checks set above.
        if (GetComponent<Animator>().GetBool("deathChk"))
        {
            GetComponent<Animator>().SetBool("findChk", false);
            GetComponent<Animator>().SetBool("attackChk", false);
            nvAgent.Stop();
        }
    }
}
