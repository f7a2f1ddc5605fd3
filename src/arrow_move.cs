using UnityEngine;

public class arrow_move : MonoBehaviour
{
	public float arrowSpeed;
	public float boss;

	void Start()
	{
		// Boss arrows expire after 10 seconds; arrows with other tags are only removed by a
		// collision here.
		if (tag == "arrow_boss")
		{
			Destroy(gameObject, 10f);
		}
	}

	void Update()
	{
		// && binds tighter than ||, so this reads elemental_arrow OR (arrow_boss AND boss 3).
		if (tag == "elemental_arrow" || tag=="arrow_boss" && boss==3)
		{
			transform.Rotate(Vector3.forward * -10f);
		}
		// boss 2 and 4 move straight down or up; any other value moves along the arrow's own facing,
		// and boss 1 adds a world downward component for a diagonal drop.
		if(boss==2)
        {
			transform.Translate(Vector3.down * arrowSpeed * Time.deltaTime, Space.World); //down shoot
		}
        else
		if (boss == 4)
		{
			transform.Translate(Vector3.up * arrowSpeed * Time.deltaTime, Space.World); //up shoot
		}
        else
        {
			transform.Translate(Vector3.forward * arrowSpeed * Time.deltaTime, Space.Self);
			if (boss == 1)
			{
				transform.Translate(Vector3.down * arrowSpeed * Time.deltaTime, Space.World);
			}
		}
	}

	void OnCollisionEnter(Collision col)
	{
		Destroy(gameObject);
	}
}
