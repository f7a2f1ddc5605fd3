/*
 * Keeps this object 20 units above the object named "CharaHeadPos" every frame, keeps it across
 * scene loads, and destroys it once ui_point.destroy is set.
 */
using UnityEngine;

public class minimap : MonoBehaviour {
    GameObject chara;

    void Start () {
        DontDestroyOnLoad(this);
        chara = GameObject.Find("CharaHeadPos");
    }
    
    void Update () {
        transform.position = new Vector3(chara.transform.position.x, chara.transform.position.y + 20, chara.transform.position.z);

        if (ui_point.destroy)
            Destroy(gameObject); //게임오브젝트 객체 삭제
    }
}
