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
		this.stillTime = (float)((double)this.stillTime + (double)UnityEngine.Time.deltaTime);
		bool flag = (double)this.stillTime > this.interval;
		if (flag)
		{
			int distance = checked(100 + UnityEngine.Random.Range(0, 100));
			int sign;
			bool flag2 = (double)UnityEngine.Random.value < 0.5;
			if (flag2)
			{
				sign = 1;
			}
			else
			{
				sign = checked((int)-1);
			}

			int x = checked(distance * sign);
			this.transform.position = (UnityEngine.Vector3)new UnityEngine.Vector3((float)x, this.transform.position.y, this.transform.position.z);
			this.stillTime = 0;
		}
	}

	public virtual void Main(
		)
	{
	}
}
