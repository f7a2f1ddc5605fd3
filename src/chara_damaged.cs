/*
 * Start sets this renderer's material alpha to 0. While the static damaged flag is true, alpha
 * jumps to 0.99 and then drops by 0.01 at most once every 0.02 s, which takes about 100 steps and
 * over 2 s. It then resets fades and clears the flag.
 */
using UnityEngine;

public class chara_damaged : MonoBehaviour
{
	bool tmp = true;
	public static bool damaged = false;
	private float fades = 1.0f;
	private float cooldown;
	void Start()
	{
		GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b, 0);
	}

	void Update()
	{
		if (damaged)
		{
			cooldown += Time.deltaTime;
			if ((fades > 0) && (cooldown > 0.02f))
			{
				fades -= 0.01f;
				GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b, fades);
				cooldown = 0;
			}
			else
					if (fades <= 0)
			{
				cooldown = 0;
				fades = 1.0f;
				damaged = false;
			}
		}
	}
}
