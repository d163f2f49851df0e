/*
 * Turns global fog off just before the camera on this object renders and back on afterwards, so
 * fog stays on for rendering outside this camera.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public class NoFog : UnityEngine.MonoBehaviour
{
	public NoFog()
	{
	}

	public virtual void OnPreRender(
		)
	{
		UnityEngine.RenderSettings.fog = false;
	}

	public virtual void OnPostRender(
		)
	{
		UnityEngine.RenderSettings.fog = true;
	}

	public virtual void Main(
		)
	{
	}
}
