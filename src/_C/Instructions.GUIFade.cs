/*
 * Coroutine fading guiAlpha from one value to another over the given seconds, one step per frame.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class Instructions : UnityEngine.MonoBehaviour
{
	public virtual System.Collections.IEnumerator GUIFade(
		float from,
		float to,
		float seconds
		)
	{
		float fadeTime = (float)0;
		while (true)
		{
			bool flag = fadeTime < seconds;
			if (!flag)
			{
				break;
			}

			fadeTime = fadeTime + UnityEngine.Time.deltaTime;
			// Lerp clamps the fraction, so the frame passing the end lands exactly on to.
			this.guiAlpha = Mathf.Lerp(from, to, fadeTime / seconds);
			yield return null;
		}

		// Covers seconds of zero or less.
		this.guiAlpha = to;
	}
}
