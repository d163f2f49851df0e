/*
 * At start, sends this object's camera output into a new screen-sized RenderTexture with a 24-bit
 * depth buffer and enables the camera; the texture is kept in the public fullScreenTexture field.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public class FullScreenRenderTexture : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUIStyle totStyle;

	public UnityEngine.RenderTexture fullScreenTexture;

	public FullScreenRenderTexture()
	{
	}

	public virtual void Start(
		)
	{
		this.fullScreenTexture = new RenderTexture(UnityEngine.Screen.width, UnityEngine.Screen.height, 24);
		this.camera.targetTexture = this.fullScreenTexture;
		this.camera.enabled = true;
	}

	public virtual void OnGUI(
		)
	{
	}

	public virtual void Main(
		)
	{
	}
}
