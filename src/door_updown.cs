using UnityEngine;

/// <summary>
/// Door that starts sliding once the hero comes within 20 units and keeps moving from then on.
/// </summary>
public class door_updown : MonoBehaviour {
	private GameObject chara;
	bool touch;

	// Use this for initialization
	void Start () {
		chara = GameObject.Find("Chara");
	}
	
	// Update is called once per frame
	void Update () {

		if(Vector3.Distance(transform.position, chara.transform.position) <= 20.0f){
		touch = true;
	}
		if(touch){
			// NUM 0, 1 and 3 slide down and NUM 2 and 4 slide up; movement stops once y falls
			// below -16 or rises above 16.
			if(ui_text.NUM == 0||ui_text.NUM == 1||ui_text.NUM == 3){
				if(transform.position.y >= -16.0f)
					transform.Translate(Vector3.down * 10f * Time.smoothDeltaTime, Space.Self);
			}else if(ui_text.NUM == 2||ui_text.NUM == 4){
				if(transform.position.y <= 16.0f)
					transform.Translate(Vector3.up * 10f * Time.smoothDeltaTime, Space.Self);
			}
		}
	}
}
