/*
 * Fades a close-up view of one of six spots in and out over the main view. This happens while the
 * avatar's song plays and its sitTime exceeds 45. Start collects the spots with skySpot at index
 * 0. Each Update runs switchGraves, which may flip showPicture every 5 seconds, eases closeUpAlpha
 * toward maxAlpha or zero, and places the graves camera once per appearance. pictureTaken is set
 * when a spot is chosen and cleared only after the fade-out ends, so each appearance keeps one
 * spot.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public class GraveSpotting : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera gravesCamera;

	public UnityEngine.Transform skySpot;

	public UnityEngine.Transform spotA;

	public UnityEngine.Transform spotB;

	public UnityEngine.Transform spotC;

	public UnityEngine.Transform spotD;

	public UnityEngine.Transform spotE;

	public UnityScript.Lang.Array spots;

	public int currentSpot;

	public float closeUpAlpha;

	public float zVelocity;

	public float smoothTime;

	public float maxAlpha;

	public bool pictureTaken;

	public UnityEngine.Material overlayMaterial;

	private int showPicture;

	public float pictureTime;

	public GraveSpotting()
	{
		this.currentSpot = 0;
		this.closeUpAlpha = (float)0;
		this.zVelocity = (float)0;
		this.smoothTime = 3f;
		this.maxAlpha = 0.2f;
		this.pictureTaken = false;
		this.showPicture = 1;
		this.pictureTime = (float)0;
	}

	public virtual void Start(
		)
	{
		this.spots = new UnityScript.Lang.Array(new object[] {
			this.skySpot,
			this.spotA,
			this.spotB,
			this.spotC,
			this.spotD,
			this.spotE
		});
	}

	public virtual void Update(
		)
	{
		this.switchGraves();
	}

	public virtual void switchGraves(
		)
	{
		object avatarAudio = RuntimeServices.GetProperty(UnityEngine.GameObject.Find("Avatar").GetComponent(typeof(AudioSource)), "isPlaying");
		object sitTime = RuntimeServices.GetProperty(UnityEngine.GameObject.Find("Avatar").GetComponent("AvatarAnimation"), "sitTime");
		bool flag = RuntimeServices.ToBool(avatarAudio) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", sitTime, 45));
		if (flag)
		{
			this.pictureTime += UnityEngine.Time.deltaTime;
			// The timer is advanced and reset only inside this branch, so a check happens at most
			// every 5 seconds while the conditions hold.
			bool flag2 = this.pictureTime > 5;
			if (flag2)
			{
				bool flag3 = UnityEngine.Random.value < 0.5f;
				if (flag3)
				{
					// A toggle lands only once a fade has finished: off when shown and within 0.01
					// of maxAlpha, on when faded below 0.001. Mid-fade the coin flip changes
					// nothing.
					bool flag4 = this.showPicture == 1 && this.closeUpAlpha > this.maxAlpha - 0.01f;
					if (flag4)
					{
						this.showPicture = 0;
					}
					else
					{
						bool flag5 = this.closeUpAlpha < 0.001f;
						if (flag5)
						{
							this.showPicture = 1;
						}
					}
				}

				this.pictureTime = 0;
			}
		}
		else
		{
			// Leaving the conditions starts a fade-out at once, without waiting for the timer.
			this.showPicture = 0;
		}

		this.closeUpAlpha = Mathf.SmoothDamp(this.closeUpAlpha, this.maxAlpha * (float)this.showPicture, ref this.zVelocity, this.smoothTime);
		bool flag6 = this.closeUpAlpha > 0.001f;
		if (flag6)
		{
			bool flag7 = !this.pictureTaken;
			if (flag7)
			{
				// Index runs from 0 to spots.length-1. For six spots, value 0 gives floor(-0.01) =
				// -1, raised to 0 by Max, and value 1 gives floor(5.99) = 5.
				this.currentSpot = (int)Mathf.Max(0f, Mathf.Floor(UnityEngine.Random.value * this.spots.length - 0.01f));
				this.gravesCamera.transform.position = (UnityEngine.Vector3)RuntimeServices.GetProperty(this.spots[this.currentSpot], "position");
				this.gravesCamera.transform.rotation = (UnityEngine.Quaternion)RuntimeServices.GetProperty(this.spots[this.currentSpot], "rotation");
				this.gravesCamera.enabled = true;
				this.renderer.enabled = true;
				this.pictureTaken = true;
			}
			else
			{
				// For any spot but the sky spot, the camera is switched off on the next frame, so
				// it renders only just after being placed; the sky view keeps rendering.
				bool flag8 = this.currentSpot != 0;
				if (flag8)
				{
					this.gravesCamera.enabled = false;
				}
			}

			UnityEngine.Color overlayColor = new UnityEngine.Color((float)1, (float)1, (float)1, this.closeUpAlpha);
			this.overlayMaterial.SetColor("_TintColor", overlayColor);
			RuntimeServices.SetProperty(this.GetComponent("CameraOverlay"), "enabled", true);
		}
		else
		{
			this.gravesCamera.enabled = false;
			this.renderer.enabled = false;
			this.pictureTaken = false;
			RuntimeServices.SetProperty(this.GetComponent("CameraOverlay"), "enabled", false);
		}
	}

	public virtual void devRender(
		)
	{
		// Shows the overlay at full maxAlpha at once, bypassing the timer and the fade; the next
		// switchGraves call takes over again.
		this.closeUpAlpha = this.maxAlpha;
		this.gravesCamera.enabled = true;
		this.renderer.enabled = true;
		UnityEngine.Color overlayColor = new UnityEngine.Color((float)1, (float)1, (float)1, this.closeUpAlpha);
		this.overlayMaterial.SetColor("_TintColor", overlayColor);
		RuntimeServices.SetProperty(this.GetComponent("CameraOverlay"), "enabled", true);
	}

	public virtual void Main(
		)
	{
	}
}
