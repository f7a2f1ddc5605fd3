/*
 * Floating orange critical-hit text: it turns to face the main camera, then fades and rises in
 * steps until its alpha runs out and the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class monster_ui_crit : MonoBehaviour {

    public Text dmg;
    private float a;
    private float time;

    void Start()
    {
        time = 0f;
        a = 1f;

        dmg.transform.LookAt(GameObject.Find("Main Camera").GetComponent<Transform>());
        // LookAt points the text's forward axis at the camera; the half turn points it away, which
        // is the side a UI Text is read from.
        dmg.transform.Rotate(Vector3.up * 180);
    }

    void Update()
    {
        time += Time.deltaTime;

        // A step needs more than 0.05 s, so at 60 frames a second one comes every fourth frame;
        // about twenty steps of 0.05 alpha and 0.25 height last roughly 1.3 s.
        if (a > 0 && time > 0.05f)
        {
            a -= 0.05f;
            // Orange, in Color's 0-1 channels.
            dmg.color = new Color(1f, 150f / 255f, 0, a);

            Vector3 pos = dmg.transform.position;
            pos.y += 0.25f;
            dmg.transform.position = pos;

            time = 0f;
        }
        else if (a <= 0)
        {
            time = 0f;
            Destroy(gameObject);
        }
    }
}
