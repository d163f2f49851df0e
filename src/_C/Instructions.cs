/*
 * Shows a full-screen instructions overlay toggled by Escape, plus a version label and a button
 * that opens a web page. Start picks fadeTime, which is 0 while nofade is true, and labels the
 * build Full or Trial from the Death component's fullVersion. OnGUI starts the GUIFade coroutine
 * toward maxAlpha or zero. It then applies guiAlpha to GUI.color and draws the overlay through
 * DrawInstructions while that alpha is above zero.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class Instructions : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUIStyle instructionsStyle;

	public UnityEngine.Texture instructions;

	public UnityEngine.Texture totUrl;

	public UnityEngine.Material textMaterial;

	public float maxAlpha;

	private bool nofade;

	private float fadeTime;

	private float guiAlpha;

	public string versionNumber;

	public string versionType;

	public Instructions()
	{
		this.maxAlpha = (float)1;
		this.nofade = true;
		this.fadeTime = (float)0;
		this.versionNumber = "1.00";
		this.versionType = string.Empty;
	}

	public virtual void Start(
		)
	{
		bool flag = this.nofade;
		if (flag)
		{
			this.fadeTime = (float)0;
		}
		else
		{
			this.fadeTime = 0.3f;
		}

		bool flag2 = RuntimeServices.ToBool(RuntimeServices.GetProperty(UnityEngine.GameObject.Find("Avatar").GetComponent("Death"), "fullVersion"));
		if (flag2)
		{
			this.versionType = "Full";
		}
		else
		{
			this.versionType = "Trial";
		}
	}

	public virtual void OnGUI(
		)
	{
		bool flag = UnityEngine.Event.current.type == UnityEngine.EventType.KeyUp && UnityEngine.Event.current.keyCode == UnityEngine.KeyCode.Escape;
		if (flag)
		{
			// guiAlpha at or below zero means hidden. This press opens the overlay, shows the
			// cursor outside the editor and disables the Credits component under Interface.
			bool flag2 = !(this.guiAlpha > 0);
			if (flag2)
			{
				this.StartCoroutine_Auto(this.GUIFade(0, this.maxAlpha, this.fadeTime));
				bool flag3 = !UnityEngine.Application.isEditor;
				if (flag3)
				{
					UnityEngine.Screen.showCursor = true;
				}

				RuntimeServices.SetProperty(UnityEngine.GameObject.Find("Interface/Credits").GetComponent("Credits"), "enabled", false);
			}
			else
			{
				// Fades out from the current GUI alpha rather than from maxAlpha, so a press
				// mid-fade reverses from where it is.
				this.StartCoroutine_Auto(this.GUIFade(UnityEngine.GUI.color.a, 0, this.fadeTime));
				bool flag4 = !UnityEngine.Application.isEditor;
				if (flag4)
				{
					UnityEngine.Screen.showCursor = false;
				}
			}
		}

		// Changes GUI.color for the rest of this OnGUI pass, so every overlay element is drawn at
		// guiAlpha.
		UnityEngine.Color newAlpha = new UnityEngine.Color(UnityEngine.GUI.color.r, UnityEngine.GUI.color.g, UnityEngine.GUI.color.b, this.guiAlpha);
		UnityEngine.GUI.color = newAlpha;
		bool flag5 = this.guiAlpha > 0;
		if (flag5)
		{
			this.DrawInstructions();
		}
	}

	public virtual void DrawInstructions(
		)
	{
		UnityEngine.GUI.Box(new UnityEngine.Rect((float)0, (float)0, (float)UnityEngine.Screen.width, (float)UnityEngine.Screen.height), string.Empty, this.instructionsStyle);
		// Bottom-left label such as "Trial 1.00".
		UnityEngine.GUI.Label(new UnityEngine.Rect((float)5, (float)(UnityEngine.Screen.height - 20), (float)200, (float)20), RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.versionType, " "), this.versionNumber));
		bool flag = this.nofade;
		if (flag)
		{
			// A square the height of the screen, centered horizontally; at 1920 by 1080 it spans x
			// 420 to 1500.
			UnityEngine.Graphics.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f - UnityEngine.Screen.height * 0.5f, (float)0, (float)UnityEngine.Screen.height, (float)UnityEngine.Screen.height), this.instructions);
		}
		else
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((float)0, (float)0, (float)UnityEngine.Screen.width, (float)UnityEngine.Screen.height), this.instructions, UnityEngine.ScaleMode.ScaleToFit, true, (float)0);
		}

		// A 256 by 32 button, centered 40 pixels above the bottom and drawn with the totUrl
		// texture.
		bool flag2 = UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f - 128, (float)(UnityEngine.Screen.height - 40), (float)256, (float)32), this.totUrl, this.instructionsStyle);
		if (flag2)
		{
			UnityEngine.Application.OpenURL("http://studio.example");
		}
	}

	public virtual void Main(
		)
	{
	}
}
