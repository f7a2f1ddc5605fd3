/*
 * Sets up a fixed scene: three monster prefabs in a row at z 30 and a merchant at (30, 0, -30),
 * all with this object's rotation. It then moves the object named Chara to (0, 0, -40) and gives
 * it a set rotation.
 */
using UnityEngine;

public class test_spawn : MonoBehaviour {

    private GameObject chara;
    public GameObject monster1;
    public GameObject monster2;
    public GameObject monster3;
    public GameObject merchant;

    void Start()
    {
        Instantiate(monster1, new Vector3(-30, 0, 30),transform.rotation);
        Instantiate(monster2, new Vector3(0, 0, 30), transform.rotation);
        Instantiate(monster3, new Vector3(30, 0, 30), transform.rotation);
        Instantiate(merchant, new Vector3(30, 0, -30), transform.rotation);

        chara = GameObject.Find("Chara");
        chara.transform.eulerAngles = new Vector3(0, 0, 1);
        chara.transform.position = new Vector3(0, 0, -40);
    }

    void Update()
    {

    }
}
