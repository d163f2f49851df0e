/*
 * Coroutine moving guiAlpha linearly between two values over the given seconds.
 */
using System.Collections;
using UnityEngine;

public partial class Credits : MonoBehaviour {
	public IEnumerator GUIFade(float from, float to, float seconds){
		float fadeTime=0;
		while(fadeTime<seconds){
			fadeTime+=Time.deltaTime;
			guiAlpha=Mathf.Lerp(from,to,fadeTime/seconds);
			yield return null;
		}
		// Needed when seconds is zero or less and the loop never runs.
		guiAlpha=to;
	}
}
