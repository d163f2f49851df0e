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

		RuntimeServices.SetProperty(((Component)this.mainCamera).GetComponent("TotSoftBlurEffect"), "enabled", (object)false);
		RuntimeServices.SetProperty(((Component)this.mainCamera).GetComponent("GrayscaleEffect"), "enabled", (object)false);
		RuntimeServices.SetProperty(((Component)this.mainCamera).GetComponent("NoiseEffect"), "enabled", (object)false);
		RuntimeServices.SetProperty(((Component)this.mainCamera).GetComponent("GlowEffect"), "enabled", (object)false);
		bool flag2 = UnityEngine.QualitySettings.currentLevel == UnityEngine.QualityLevel.Good;
		if (flag2)
		{
			RuntimeServices.SetProperty(((Component)this.mainCamera).GetComponent("GrayscaleEffect"), "enabled", (object)true);
		}
		else
		{
			bool flag3 = UnityEngine.QualitySettings.currentLevel == UnityEngine.QualityLevel.Beautiful;
			if (flag3)
			{
				RuntimeServices.SetProperty(((Component)this.mainCamera).GetComponent("TotSoftBlurEffect"), "enabled", (object)true);
				RuntimeServices.SetProperty(((Component)this.mainCamera).GetComponent("GrayscaleEffect"), "enabled", (object)true);
			}
			else
			{
				bool flag4 = UnityEngine.QualitySettings.currentLevel == UnityEngine.QualityLevel.Fantastic;
				if (flag4)
				{
					RuntimeServices.SetProperty(((Component)this.mainCamera).GetComponent("GrayscaleEffect"), "enabled", (object)true);
					RuntimeServices.SetProperty(((Component)this.mainCamera).GetComponent("TotSoftBlurEffect"), "enabled", (object)true);
					RuntimeServices.SetProperty(((Component)this.mainCamera).GetComponent("NoiseEffect"), "enabled", (object)true);
					RuntimeServices.SetProperty(((Component)this.mainCamera).GetComponent("GlowEffect"), "enabled", (object)true);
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

			bool apply = UnityEngine.GUI.Button(new UnityEngine.Rect((float)(UnityEngine.Screen.width * 0.5f - 64), (float)checked(UnityEngine.Screen.height - 80), (float)128, (float)32), "New game");
			bool flag3 = apply;
			if (flag3)
			{
				UnityEngine.PlayerPrefs.SetInt("Dead", 0);
				UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
				RuntimeServices.SetProperty(UnityEngine.GameObject.Find("Avatar").GetComponent("Death"), "startedDead", (object)false);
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
