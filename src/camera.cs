using UnityEngine;

/// <summary>
/// Third-person follow camera kept behind CharaHeadPos at 10 units back and 2 up, swinging its yaw
/// toward the target's yaw.
/// </summary>
public class camera : MonoBehaviour
{
	private Transform target;
	private Transform tr;

	private float dist = 10.0f;
	private float height = 2.0f;
	private float dampRotate = 100.0f;


	// Use this for initialization
	void Start()
	{
		// 다른 씬으로 넘어가도 오브젝트가 파괴되지 않음
		DontDestroyOnLoad(this);
		// 메모리에서 CharaHeadPos 이름을 가진 게임 오브젝트를 찾아서 추적 대상으로 설정
		target = GameObject.Find("CharaHeadPos").transform;
		tr = GetComponent<Transform>();
	}

	/// <summary>
	/// LateUpdate runs after the character has moved this frame, so the camera does not trail a
	/// frame behind.
	/// </summary>
	void LateUpdate()
	{
		// dampRotate * deltaTime is usually above 1 and LerpAngle clamps t, so the yaw snaps to
		// the target almost at once.
		float currYAngle = Mathf.LerpAngle(tr.eulerAngles.y, target.eulerAngles.y, dampRotate * Time.deltaTime);
		Quaternion rot = Quaternion.Euler(0, currYAngle, 0);

		tr.position = target.position - (rot * Vector3.forward * dist) + (Vector3.up * height);
		tr.LookAt(target);

		if (ui_point.destroy)
		{
			Destroy(gameObject);
		}
	}

}
