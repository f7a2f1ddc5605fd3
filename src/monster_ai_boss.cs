/*
 * Steers a boss by the static state of its pattern script. While a pattern fires (state 0) it
 * stands in place with attackChk set, and while waiting (state 1) it walks to the player with
 * findChk set. An object tagged final_boss follows final_boss.state and any other follows
 * monster_boss.state, so every boss reading one class moves in step.
 */
using UnityEngine;
using UnityEngine.AI;

public class monster_ai_boss : MonoBehaviour {

    GameObject chara;
    Transform playertr;
    NavMeshAgent nvAgent;

    void Start () {

        chara = GameObject.Find("Chara");
        playertr = chara.GetComponent<Transform>();
        nvAgent = GetComponent<NavMeshAgent>();
    }
	
	void Update () {

        if (this.tag == "final_boss")
        {
            if (final_boss.state == 0)
            {
                GetComponent<Animator>().SetBool("findChk", false);
                GetComponent<Animator>().SetBool("attackChk", true);
                // Making its own position the destination holds the agent still during the attack.
                nvAgent.destination = transform.position;
            }
            else if (final_boss.state == 1)
            {
                GetComponent<Animator>().SetBool("findChk", true);
                GetComponent<Animator>().SetBool("attackChk", false);
                nvAgent.destination = playertr.position;
            }

            // Last, so death overrides whatever the state set this frame.
            if (GetComponent<Animator>().GetBool("deathChk"))
            {
                GetComponent<Animator>().SetBool("findChk", false);
                GetComponent<Animator>().SetBool("attackChk", false);
                nvAgent.Stop();
            }
        }
        else
        {
            if (monster_boss.state == 0)
            {
                GetComponent<Animator>().SetBool("findChk", false);
                GetComponent<Animator>().SetBool("attackChk", true);
                nvAgent.destination = transform.position;
            }
            else if (monster_boss.state == 1)
            {
                GetComponent<Animator>().SetBool("findChk", true);
                GetComponent<Animator>().SetBool("attackChk", false);
                nvAgent.destination = playertr.position;
            }

            // The same death override for bosses that follow monster_boss.state.
            if (GetComponent<Animator>().GetBool("deathChk"))
            {
                GetComponent<Animator>().SetBool("findChk", false);
                GetComponent<Animator>().SetBool("attackChk", false);
                nvAgent.Stop();
            }
        }
    }
}
