/*
 * Turns the merchant to face the object named "Chara" every frame, and sets the shared
 * ui_init.merchant flag while that object is within 10 units of the merchant, clearing it
 * otherwise.
 */
using UnityEngine;

public class merchant : MonoBehaviour {
    GameObject chara;
    Transform merchanttr;
    Transform playertr;

    float distance;

    void Start()
    {
        chara = GameObject.Find("Chara");
        merchanttr = GetComponent<Transform>(); //Transform 컴포넌트 할당
        playertr = chara.GetComponent<Transform>(); //Transform 컴포넌트 할당
    }

    void Update()
    {
        transform.LookAt(playertr);
        distance = Vector3.Distance(playertr.position, merchanttr.position);

        if(distance <= 10)
        {
            ui_init.merchant = true;
        }
        else
        {
            ui_init.merchant = false;
        }
    }
}
