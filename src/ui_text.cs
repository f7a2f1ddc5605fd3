using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static run state shared by the fade, init and HUD scripts; Start resets it to castle floor 0.
/// </summary>
public class ui_text : MonoBehaviour {
	//각종 정보들
	public static string TEXT, DUNGEON;		//던전 대사, 던전 이름(ex : Castle)
	public static int FLOOR, NUM;			//현재 층, 이동할 던전 넘버(ex : 평야 1)
	public static int GOLD, ORB;			//모은 골드양, 오브 수


	public static bool enter = true, final = false;			//던전 진입했는지 여부, 최종보스를 잡았는지 여부 (둘다 true일 시 승리 조건)

	//각 던전칸의 적 종류, 0 : 인트로~훈련소
	public static int[] mList = new int[41]; 
	public static int[] ocean = { 1, 2, 3, 4, 5 };						// 해변 던전 순서
	public static int[] jungle = { 1, 2, 3, 4, 5 };						// 밀림 던전 순서
	public static int[] iceage = { 1, 2, 3, 4, 5, 6, 7 };				// 빙하 던전 순서
	public static int[] mine = { 1, 2, 3 };								// 광산 던전 순서
	public static int[] hell = { 1, 2, 3, 4, 5 };						// 지옥 던전 순서

	/// <summary>
	/// Index in mList where the current floor's layout is saved before a scene change.
	/// </summary>
	public static int prevFloor = 0;							//mList에 저장할 위치


	//Design Text
	public Text text, floor, gold;
	//Private Object
	private string floorText, dungeonName;

	// Use this for initialization
	void Start () {
		//초기화 작업
		DUNGEON = "C";
		FLOOR = 0;
		NUM = 0;
		GOLD = 0;
		ORB = 0;

		//배열 섞는 함수 호출
		Shuffle(ocean);
		Shuffle(jungle);
		Shuffle(iceage);
		Shuffle(mine);
		Shuffle(hell);

		//지옥 던전의 보스가 마지막에 등장하도록 함수 호출
		Boss (hell);
	}
	
	// Update is called once per frame
	void Update ()
	{
		//텍스트 출력
		text.GetComponent<Text>().text = TEXT;
		//골드 수 출력
		gold.GetComponent<Text>().text = GOLD.ToString();

		//던전 이름, 층 텍스트를 UI에 출력
		if(DUNGEON == "C") {
			dungeonName = "Castle - ";
		} else if(DUNGEON == "O") {
			dungeonName = "Ocean - ";
		} else if(DUNGEON == "J") {
			dungeonName = "Jungle - ";
		} else if(DUNGEON == "I") {
			dungeonName = "IceAge - ";
		} else if(DUNGEON == "M") {
			dungeonName = "Mine - ";
		} else if(DUNGEON == "H") {
			dungeonName = "Hell - ";
		} else {
			dungeonName = "NULL - ";
		}

		floorText = dungeonName + DUNGEON + FLOOR;

		// Not updated during a fade, so the label keeps showing the floor being left until the new
		// scene loads.
		if (!ui_fade.downWorld && !ui_fade.upWorld) {
			floor.GetComponent<Text> ().text = floorText;
		}
	}

	//섞는 함수
	void Shuffle(int[] arr) {
		// Swaps two random positions once per element; a swap can pick the same position twice and
		// change nothing.
		int a, b, c;	//변수 : ((임시변수))

		//배열 길이만큼 반복 반복
		for (int i = 0; i < arr.Length; i++) {
			a = Random.Range (0, arr.Length);
			b = Random.Range (0, arr.Length);

			c = arr [a]; 
			arr [a] = arr [b];
			arr [b] = c;
		}
	}

	//보스 몬스터는 최대한 가장 last에 위치하도록 함수 설정
	void Boss(int[] arr) {
		int a;

		// Checks slots 0 to 3 only, since slot 4 is the target; assumes the array has at least 5
		// entries.
		for (int i = 0; i < 5; i++) {
			//마지막 원소면 반복 중단
			if (i == 4) {
				break;
			}
			//배열의 원소가 보스 번호를 발견하면
			if (arr [i] == 5) {
				a = arr[4];
				arr[4] = 5;
				arr[i] = a;
			}
		}
	}
}
