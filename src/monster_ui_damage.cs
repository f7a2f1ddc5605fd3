/*
 * Floating damage text that faces the main camera, then loses 0.05 alpha and rises 0.25 per step
 * until its alpha is used up, after which its object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class monster_ui_damage : MonoBehaviour {

    public Text dmg;
    private float a;
    private float time;

    void Start()
    {
        time = 0f;
        a = 1f;

        dmg.transform.LookAt(GameObject.Find("Main Camera").GetComponent<Transform>());
        dmg.transform.Rotate(Vector3.up * 180);
    }

    void Update()
    {
        time += Time.deltaTime;

        // Each step needs more than 0.05 s, so the fade takes about twenty steps and lasts longer
        // at low frame rates.
        if (a > 0 && time > 0.05f)
        {
            a -= 0.05f;
            dmg.color = new Color(0, 255, 255, a);

            Vector3 pos = dmg.transform.position;
            pos.y += 0.25f;
            dmg.transform.position = pos;

            time = 0f;
        } else if (a <= 0)
        {
            time = 0f;
            Destroy(gameObject);
        }
    }
}
