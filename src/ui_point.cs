using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Shows the stat points once at Start; the text does not refresh afterwards.
/// </summary>
public class ui_point : MonoBehaviour {
	//훈련소 좌표 UI
	public Text pt; 
	public static bool destroy;

	// Use this for initialization
	void Start ()
	{
		//플레이어 보유 스텟 포인트 표시
		destroy = false;
		pt.text = chara_stat.charaPOINT.ToString();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//매 프레임 파괴 상태로 설정
		destroy = true;
	}
}
