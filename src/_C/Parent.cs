/*
 * Makes this object follow myParent, either by reparenting it or by copying the parent's position
 * minus an offset every frame. The lateUpdate flag picks whether this runs in Update or
 * LateUpdate.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public class Parent : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform myParent;

	public float xOffset;

	public float yOffset;

	public float zOffset;

	public bool lateUpdate;

	public bool fullParent;

	public Parent()
	{
		this.xOffset = (float)0;
		this.yOffset = (float)0;
		this.zOffset = (float)0;
		this.lateUpdate = false;
		this.fullParent = false;
	}

	public virtual void Update(
		)
	{
		bool flag = !this.lateUpdate;
		if (flag)
		{
			this.MoveChild();
		}
	}

	public virtual void LateUpdate(
		)
	{
		bool flag = this.lateUpdate;
		if (flag)
		{
			this.MoveChild();
		}
	}

	public virtual void MoveChild(
		)
	{
		bool flag = this.fullParent;
		if (flag)
		{
			this.transform.parent = this.myParent;
		}
		else
		{
			// Moves position only; rotation is untouched. A parent at (0,5,10) with offsets
			// (0,1,2) puts this object at (0,4,8).
			this.transform.position = this.myParent.transform.position - new UnityEngine.Vector3(this.xOffset, this.yOffset, this.zOffset);
		}
	}

	public virtual void Main(
		)
	{
	}
}
