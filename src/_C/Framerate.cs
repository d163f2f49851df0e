/*
 * Shows an averaged frame rate on this object's GUIText, refreshed every updateInterval seconds.
 * Start disables the script when there is no GUIText; Update adds up per-frame rates, then writes
 * the average and resets the counters.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public class Framerate : UnityEngine.MonoBehaviour
{
	public float updateInterval;

	private float accum;

	private int frames;

	private float timeleft;

	public Framerate()
	{
		this.updateInterval = 0.5f;
		this.accum = (float)0;
		this.frames = 0;
	}

	public virtual void Start(
		)
	{
		bool flag = !(bool)this.guiText;
		if (flag)
		{
			MonoBehaviour.print("FramesPerSecond needs a GUIText component!");
			this.enabled = false;
		}
		else
		{
			timeleft = updateInterval;
		}
	}

	public virtual void Update(
		)
	{
		timeleft = timeleft - UnityEngine.Time.deltaTime;
		// Adds this frame's instant rate, scaled by timeScale; deltaTime 0.02 at timeScale 1 adds
		// 50.
		accum = accum + UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime;
		frames = frames + 1;
		bool flag = !(timeleft > 0);
		if (flag)
		{
			// Mean of the collected rates with two decimals; 25 frames summing to 1500 show
			// "60.00".
			this.guiText.text = RuntimeServices.op_Addition(string.Empty, (accum / (float)frames).ToString("f2"));
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}

	public virtual void Main(
		)
	{
	}
}
