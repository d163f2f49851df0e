/*
 * Each OnGUI pass draws the assigned fullScreenTexture in a box at the top-left corner, 60 percent
 * of the texture's width and its full height; a 1000 by 600 texture gives a 600 by 600 box.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public class FullScreenMainCam : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUIStyle totStyle;

	public UnityEngine.RenderTexture fullScreenTexture;

	public FullScreenMainCam()
	{
	}

	public virtual void Start(
		)
	{
	}

	public virtual void OnGUI(
		)
	{
		UnityEngine.GUI.Box(new UnityEngine.Rect((float)0, (float)0, this.fullScreenTexture.width * 0.6f, (float)this.fullScreenTexture.height), this.fullScreenTexture, this.totStyle);
	}

	public virtual void Main(
		)
	{
	}
}
