/*
 * Every interval seconds, moves this object to a random x between 100 and 199 units on either side
 * of zero, keeping y and z.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public class SoundsFromCity : UnityEngine.MonoBehaviour
{
	public float stillTime;

	public int interval;

	public SoundsFromCity()
	{
		this.stillTime = (float)0;
		this.interval = 5;
	}

	public virtual void Update(
		)
	{
		this.stillTime = this.stillTime + UnityEngine.Time.deltaTime;
		bool flag = this.stillTime > this.interval;
		if (flag)
		{
			// Random.Range with integers excludes the maximum, so distance runs from 100 to 199.
			int distance = 100 + UnityEngine.Random.Range(0, 100);
			int sign;
			bool flag2 = UnityEngine.Random.value < 0.5f;
			if (flag2)
			{
				sign = 1;
			}
			else
			{
				sign = -1;
			}

			int x = distance * sign;
			this.transform.position = new UnityEngine.Vector3((float)x, this.transform.position.y, this.transform.position.z);
			this.stillTime = 0;
		}
	}

	public virtual void Main(
		)
	{
	}
}
