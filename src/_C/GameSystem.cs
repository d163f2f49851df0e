/*
 * Sets the main camera's image effects by quality level and runs the restart flow once the player
 * is dead. Start hides the cursor outside the editor, switches the four named effect components
 * off and turns a subset back on. OnGUI reads startedDead from the Death component on the object
 * named "Avatar". While it is true, OnGUI shows a New game button; pressing it clears the saved
 * "Dead" value, reloads the current scene and raises restarting.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public class GameSystem : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera mainCamera;

	public UnityEngine.Texture blackTexture;

	public bool restarting;

	public GameSystem()
	{
		this.restarting = false;
	}

	public virtual void Start(
		)
	{
		bool flag = !UnityEngine.Application.isEditor;
		if (flag)
		{
			UnityEngine.Screen.showCursor = false;
		}

		// All four effects are switched off first, so the branches below only need to enable.
		// Quality levels not tested below leave every effect off.
		RuntimeServices.SetProperty(this.mainCamera.GetComponent("TotSoftBlurEffect"), "enabled", false);
		RuntimeServices.SetProperty(this.mainCamera.GetComponent("GrayscaleEffect"), "enabled", false);
		RuntimeServices.SetProperty(this.mainCamera.GetComponent("NoiseEffect"), "enabled", false);
		RuntimeServices.SetProperty(this.mainCamera.GetComponent("GlowEffect"), "enabled", false);
		// Good enables grayscale, Beautiful adds the blur, and Fantastic also enables noise and
		// glow.
		bool flag2 = UnityEngine.QualitySettings.currentLevel == UnityEngine.QualityLevel.Good;
		if (flag2)
		{
			RuntimeServices.SetProperty(this.mainCamera.GetComponent("GrayscaleEffect"), "enabled", true);
		}
		else
		{
			bool flag3 = UnityEngine.QualitySettings.currentLevel == UnityEngine.QualityLevel.Beautiful;
			if (flag3)
			{
				RuntimeServices.SetProperty(this.mainCamera.GetComponent("TotSoftBlurEffect"), "enabled", true);
				RuntimeServices.SetProperty(this.mainCamera.GetComponent("GrayscaleEffect"), "enabled", true);
			}
			else
			{
				bool flag4 = UnityEngine.QualitySettings.currentLevel == UnityEngine.QualityLevel.Fantastic;
				if (flag4)
				{
					RuntimeServices.SetProperty(this.mainCamera.GetComponent("GrayscaleEffect"), "enabled", true);
					RuntimeServices.SetProperty(this.mainCamera.GetComponent("TotSoftBlurEffect"), "enabled", true);
					RuntimeServices.SetProperty(this.mainCamera.GetComponent("NoiseEffect"), "enabled", true);
					RuntimeServices.SetProperty(this.mainCamera.GetComponent("GlowEffect"), "enabled", true);
				}
			}
		}
	}

	public virtual void OnGUI(
		)
	{
		bool flag = RuntimeServices.ToBool(RuntimeServices.GetProperty(UnityEngine.GameObject.Find("Avatar").GetComponent("Death"), "startedDead"));
		if (flag)
		{
			bool flag2 = !UnityEngine.Application.isEditor;
			if (flag2)
			{
				UnityEngine.Screen.showCursor = true;
			}

			// A 128 by 32 button centered horizontally, 80 pixels above the bottom edge.
			bool apply = UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f - 64, (float)(UnityEngine.Screen.height - 80), (float)128, (float)32), "New game");
			if (apply)
			{
				UnityEngine.PlayerPrefs.SetInt("Dead", 0);
				UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
				RuntimeServices.SetProperty(UnityEngine.GameObject.Find("Avatar").GetComponent("Death"), "startedDead", false);
				// Nothing here clears restarting, so from now on every OnGUI pass on this object
				// covers the screen with blackTexture.
				this.restarting = true;
			}
		}

		bool flag4 = this.restarting;
		if (flag4)
		{
			UnityEngine.Graphics.DrawTexture(new UnityEngine.Rect((float)0, (float)0, (float)UnityEngine.Screen.width, (float)UnityEngine.Screen.height), this.blackTexture);
		}
	}

	public virtual void Main(
		)
	{
	}
}
