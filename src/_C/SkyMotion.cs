/*
 * Scrolls the skybox material's main texture horizontally. offset grows by scrollSpeed every
 * frame, so the scroll rate follows the frame rate rather than time.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public class SkyMotion : UnityEngine.MonoBehaviour
{
	public float scrollSpeed;

	public UnityEngine.Material theSkybox;

	public float offset;

	public SkyMotion()
	{
		this.scrollSpeed = 0.5f;
		this.offset = (float)0;
	}

	public virtual void Update(
		)
	{
		this.offset += this.scrollSpeed;
		this.theSkybox.mainTextureOffset = new UnityEngine.Vector2(this.offset, (float)0);
	}

	public virtual void Main(
		)
	{
	}
}
