using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds merchant purchase counts as statics so they persist across scene loads.
/// </summary>
public class ui_merchant : MonoBehaviour {
	//이동속도, 치명타, 스킬 개수 변수 초기화
	public static int merchant_speed, merchant_crit = 0, merchant_skill1 = 0, merchant_skill2 = 0, merchant_skill3 = 0, merchant_skill4 = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
