using UnityEngine;

/// <summary>
/// Persists across scene loads and each frame picks which UI groups are visible: intro, dungeon
/// HUD, or merchant screen.
/// </summary>
public class ui_init : MonoBehaviour {
	//UI 개체 선언x
	public GameObject charaUI, TextUI, Minimap, MerchantUI, SkillUI, IntroUI, EquipUI, FadeUI, MonsterUI;

	//던전 진입 판단
	public static bool enter, merchant;

	// Use this for initialization
	void Start () 
	{
		//다른 신으로 이동 시 파괴 방지
		DontDestroyOnLoad (this);

		//던전 진입 초기화
		enter = false;
		//상인 진입 초기화
		merchant = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//평상시에는 인트로를 출력시키고, 플레이어를 제외한 그 어떤 UI도 출력시키지 않음
		if (!enter) {
			charaUI.SetActive (false);
			TextUI.SetActive (false);
			Minimap.SetActive (false);
			MerchantUI.SetActive (false);
			SkillUI.SetActive (false);
			IntroUI.SetActive (true);
			EquipUI.SetActive (false);
			FadeUI.SetActive (true);
			MonsterUI.SetActive (true);

			//던전에 들어가면
		} else {
			//마을의 상인이 아니면
			if (!merchant) {
				charaUI.SetActive (true);
				TextUI.SetActive (true);
				Minimap.SetActive (true);
				MerchantUI.SetActive (false);
				SkillUI.SetActive (true);
				IntroUI.SetActive (false);
				EquipUI.SetActive (true);
				FadeUI.SetActive (true);
				MonsterUI.SetActive (true);

				//마을의 상인과 상호작용 시
			} else  {
				charaUI.SetActive (false);
				TextUI.SetActive (false);
				Minimap.SetActive (false);
				MerchantUI.SetActive (true);
				SkillUI.SetActive (false);
				IntroUI.SetActive (false);
				EquipUI.SetActive (false);
				FadeUI.SetActive (false);
				MonsterUI.SetActive (false);
			}
			
			//사망 후 사망 Scene 출력 시 출력X
			if (ui_fade.dead == true) {
				charaUI.SetActive (false);
				TextUI.SetActive (false);
				Minimap.SetActive (false);
				MerchantUI.SetActive (false);
				SkillUI.SetActive (false);
				IntroUI.SetActive (false);
				EquipUI.SetActive (false);
				FadeUI.SetActive (true);
				MonsterUI.SetActive (false);
			}
		}
		
		// ui_point sets its flag on every frame after it starts, so this object is removed soon
		// after a ui_point exists in a scene.
		if (ui_fade.destroy == true || ui_point.destroy == true) {
			Destroy(gameObject);
		}
	}
}
