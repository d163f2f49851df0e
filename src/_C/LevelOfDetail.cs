/*
 * Holds level-of-detail settings and child arrays. Its constructor sets numberOfChildren and
 * cameraZ to zero and alwaysVisible to false, and Main is empty, so it has no behaviour.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public class LevelOfDetail : UnityEngine.MonoBehaviour
{
	public int numberOfChildren;

	public UnityEngine.Transform mainCamera;

	public float cameraZ;

	private UnityScript.Lang.Array childMeshes;

	private UnityScript.Lang.Array childTransforms;

	private UnityScript.Lang.Array childObjects;

	public bool alwaysVisible;

	public LevelOfDetail()
	{
		this.numberOfChildren = 0;
		this.cameraZ = (float)0;
		this.alwaysVisible = false;
	}

	public virtual void Main(
		)
	{
	}
}
