/*
 * Every LateUpdate turns this transform headRot degrees, 100 by default, about its local x axis,
 * after all Update calls of the frame; the turn is per call, not scaled by time.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public class Look : UnityEngine.MonoBehaviour
{
	public int readyToSit;

	public int headRot;

	public Look()
	{
		this.readyToSit = 1;
		this.headRot = 100;
	}

	public virtual void LateUpdate(
		)
	{
		this.transform.Rotate((float)this.headRot, (float)0, (float)0);
	}

	public virtual void Main(
		)
	{
	}
}
