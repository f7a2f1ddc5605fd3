using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the black screen overlay. While a move or death flag is set it darkens, then loads the
/// next scene; otherwise it lightens back to clear.
/// </summary>
public class ui_fade : MonoBehaviour 
{
	/// <summary>
	/// Raised by other scripts to request a floor change or death; this script clears the two move
	/// flags once their scene is loaded.
	/// </summary>
	public static bool dead, upWorld, downWorld;
	public Image fade;				//Fade UI
	private float fades = 1;		//Fade 수치
	private float time;				//시간 계산
	public static bool destroy;		//파괴 여부

	// Use this for initialization
	void Start ()
	{
		//Fade 상태 초기화
		dead = false;
		upWorld = false;
		downWorld = false;
		destroy = false;		//파괴 방지
	}
	
	// Update is called once per frame
	void Update ()
	{	
		//div = 0.01f, 점점 밝아졌다 점점 어두워짐
		//평상시, 던전이동 후, 사망 3가지 상태 중 하나

		//특정 상황에서 속도 제어
		if (downWorld || upWorld || dead) {
			time += Time.deltaTime;
			
			//Fade In
			if (fades < 1.0f && time > 0.01f) {
				fades += 0.01f;
				fade.color = new Color(0, 0, 0, fades);
				time = 0;
			} else if (fades >= 1.0f) {
				//평상시 던전 입장
				if (downWorld) {
					// Saves the layout number of the floor being left at index prevFloor, so a
					// later visit reloads the same layout.
					ui_text.mList [ui_text.prevFloor] = ui_text.NUM;
					//던전 보스층이면서 이전에 클리어하지않았던 던전
					if (ui_text.DUNGEON == "C") {
						//해당층이 첫 입장이면
						if (ui_text.mList [ui_text.FLOOR] == 0) {
							ui_text.enter = true;
							// Every fifth castle floor has a single fixed scene; other castle
							// floors pick a layout from 1 to 4, since the upper bound of the int
							// Random.Range is excluded.
							if (ui_text.FLOOR % 5 == 0) {
								ui_text.NUM = 1;
								SceneManager.LoadScene (ui_text.DUNGEON + ui_text.FLOOR);
							} else {
								ui_text.NUM = Random.Range (1, 5);
								SceneManager.LoadScene (ui_text.DUNGEON + ui_text.FLOOR + "-" + ui_text.NUM);
							}
						} else {
							ui_text.enter = false;
							ui_text.NUM = ui_text.mList[ui_text.FLOOR];
							//입장할 수 있는 던전은 입장한다.
							if (ui_text.FLOOR % 5 == 0) {
								SceneManager.LoadScene (ui_text.DUNGEON + ui_text.FLOOR);
							} else {
								SceneManager.LoadScene (ui_text.DUNGEON + ui_text.FLOOR + "-" + ui_text.NUM);
							}
						}
					} else {
						if (ui_text.mList [ui_text.FLOOR] == 0) {
							ui_text.enter = true;

							if (ui_text.DUNGEON == "O") {
								// Each offset maps the area's first floor to index 0: ocean 16-20,
								// jungle 21-25, ice age 26-32, mine 33-35, hell 36-40, matching
								// the array lengths.
								ui_text.NUM = ui_text.ocean [ui_text.FLOOR-16];			//FLOOR 보정
							} else if (ui_text.DUNGEON == "J") {
								ui_text.NUM = ui_text.jungle [ui_text.FLOOR-21];		//FLOOR 보정
							} else if (ui_text.DUNGEON == "I") {
								ui_text.NUM = ui_text.iceage [ui_text.FLOOR-26];		//FLOOR 보정
							} else if (ui_text.DUNGEON == "M") {
								ui_text.NUM = ui_text.mine [ui_text.FLOOR-33];			//FLOOR 보정
							} else if (ui_text.DUNGEON == "H") {
								ui_text.NUM = ui_text.hell [ui_text.FLOOR-36];			//FLOOR 보정
							}
						
						} else {
							ui_text.enter = false;
							ui_text.NUM = ui_text.mList[ui_text.FLOOR];
						}
						SceneManager.LoadScene (ui_text.DUNGEON + ui_text.NUM);
					}

					//던전이면 인포 재출력 불필요
					ui_init.enter = true;
					//오브 획득상태 초기화
					orb.get_orb = false;
					//Fade 재설정
					downWorld = false;
					time = 0;
				}


				//특정 보스 처치 후 탈출
				else if (upWorld) {
					// Same save-then-restore of the floor layout as on the way down, but no new
					// layout is chosen.
					ui_text.mList [ui_text.prevFloor] = ui_text.NUM;
					ui_text.NUM = ui_text.mList [ui_text.FLOOR];
					//탈출은 바로 치우침
					ui_text.enter = false;

					//던전이면
					if (ui_text.DUNGEON == "C") {
						//1로 남음 == 적 남음
						if (ui_text.NUM == 0) {
							if (ui_text.final) {
								SceneManager.LoadScene ("Victory");
							} else {
								SceneManager.LoadScene ("Death");
							}
						} else if (ui_text.FLOOR % 5 == 0) {
							SceneManager.LoadScene (ui_text.DUNGEON + ui_text.FLOOR);
						} else {
							SceneManager.LoadScene (ui_text.DUNGEON + ui_text.FLOOR + "-" + ui_text.NUM);
						}
					} else {
						SceneManager.LoadScene (ui_text.DUNGEON + ui_text.NUM);
					}

					//Fade 재설정
					upWorld = false;
					//오브 획득상태 초기화
					orb.get_orb = false;
					time = 0;
				}

				//사망 시
				else if (dead) {
					SceneManager.LoadScene ("Death");
					//사망 후 파괴
					destroy = true;
				}
			}

		//평상시 상태
		} else {
			time += Time.deltaTime;
			
			//Fade Out
			if (fades > 0.0f && time > 0.01f) {
				fades -= 0.01f;
				fade.color = new Color(0, 0, 0, fades);
				time = 0;
			} else if (fades <= 0.0f) {
				time = 0;
			}
		}
	}
}
