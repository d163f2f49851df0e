/*
 * Checks how the cameras and overlays answer to her place and to how long she has sat on the
 * bench. Each test finds objects by name with Get, seats her with SitOnBench and waits with
 * RunUntil. The last test also adds a probe component that reads the fog setting just before a
 * camera renders.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CameraTests : GameTest {
	[Fact]
	public void TheCameraFollowsHerAlongThePathAndZoomsOutToTheSideAndWhenSheSitsLong() {
		Camera camera = Get<Camera>("Main Camera");
		Avatar.transform.position = new Vector3(0, 0, 15);
		Engine.Run(5);
		// The third argument is the number of decimals both values are rounded to before
		// comparing.
		Assert.Equal(50, camera.fieldOfView, 1);
		Assert.Equal(1.4f, camera.transform.position.y, 2);
		Assert.Equal(15 + 4, camera.transform.position.z, 1);
		Avatar.transform.position = new Vector3(3, 0, 15);
		Engine.Run(5);
		// Moving her three units along x pushes the camera three units further along z.
		Assert.Equal(15 + 4 + 3, camera.transform.position.z, 1);

		AvatarAnimation animation = SitOnBench();
		Assert.True(RunUntil(() => animation.sitTime > 31, 35));
		float z = camera.transform.position.z;
		Engine.Run(10);
		// After sitTime passes 31 seconds, the camera's z rises by one unit over the next ten
		// seconds.
		Assert.Equal(1, camera.transform.position.z - z, 1);
	}

	[Fact]
	public void AfterTwentySecondsOnTheBenchACloseUpOfHerShows() {
		Camera closeCamera = Get<Camera>("Close-up Camera");
		AvatarAnimation animation = SitOnBench();
		// Just under 20 seconds of sitting, the close-up camera is still off and its texture not
		// drawn.
		Assert.True(RunUntil(() => animation.sitTime > 19.9f, 20));
		Assert.False(closeCamera.enabled);
		Assert.DoesNotContain(Engine.Drawn, drawing => drawing.Name == "RenderTexture");
		Engine.Run(1);
		Renderer overlay = Get<Renderer>("Close-up Overlay");
		float alpha = overlay.material.color.a;
		Engine.Run(1);
		// The overlay's alpha is above 0.001 and at least 0.01 higher a second later, so it is
		// fading in.
		Assert.InRange(alpha, 0.001f, overlay.material.color.a - 0.01f);
		Assert.True(closeCamera.enabled);
		Assert.True(Get<Renderer>("Close-up Overlay").enabled);
		Assert.True(Get<CameraOverlay>("Close-up Overlay").enabled);
		Assert.Contains(Engine.Drawn, drawing => drawing.Kind == "Box" && drawing.Name == "RenderTexture" && drawing.Alpha > 0);
	}

	[Fact]
	public void WhileTheSongPlaysPastFortyFiveSecondsOnTheBenchGravePicturesShow() {
		GraveSpotting graves = Get<GraveSpotting>("Grave Spotting");
		Camera gravesCamera = Get<Camera>("Graves Camera");
		AvatarAnimation animation = SitOnBench();
		// No picture comes in the first 44 seconds, and one comes within the next 60.
		Assert.False(RunUntil(() => graves.pictureTaken, 44));
		Assert.True(RunUntil(() => graves.pictureTaken, 60));
		Assert.True(animation.sitTime > 45);
		Assert.True(Get<Renderer>("Grave Spotting").enabled);
		Assert.Equal(((Transform)graves.spots[graves.currentSpot]).position, gravesCamera.transform.position);

		Scene.Load();
		Engine.Step();
		graves = Get<GraveSpotting>("Grave Spotting");
		// devRender turns on the graves camera and overlay in a fresh scene without the wait on
		// the bench.
		graves.devRender();
		Assert.True(Get<Camera>("Graves Camera").enabled);
		Assert.True(Get<CameraOverlay>("Grave Spotting").enabled);
	}

	[Fact]
	public void ACameraRendersToAFullScreenTextureThatIsDrawn() {
		Engine.Step();
		Camera camera = Get<Camera>("Full Screen Camera");
		Assert.True(camera.enabled);
		Assert.Equal(Screen.width, camera.targetTexture.width);
		Assert.Contains(Engine.Drawn, drawing => drawing.Kind == "Box" && drawing.Name == "full screen");
	}

	private class FogProbe : MonoBehaviour {
		/// <summary>
		/// Starting at true means the assertion below also fails if the camera never rendered.
		/// </summary>
		public bool fogWhileRendering = true;

		/// <summary>
		/// Unity sends OnPreRender to a camera's object just before it renders, so this records fog
		/// at that moment.
		/// </summary>
		public void OnPreRender() => fogWhileRendering = RenderSettings.fog;
	}

	[Fact]
	public void ParentLookAndNoFogDoTheirPart() {
		Transform light = GameObject.Find("Close-up Light").transform;
		Transform neck = GameObject.Find("Avatar/neck").transform;
		Engine.Step();
		Avatar.transform.position = new Vector3(2, 0, 20);
		Quaternion neckBefore = neck.rotation;
		Engine.Step();
		// With her at (2, 0, 20), the light sits at her position plus (0, 2, -1).
		Assert.Equal(new Vector3(2, 2, 19), light.position);
		Assert.NotEqual(neckBefore, neck.rotation);
		// With fullParent set, the next frame makes her transform the light's parent.
		light.GetComponent<Parent>().fullParent = true;
		Engine.Step();
		Assert.Same(Avatar.transform, light.parent);

		GameObject closeUpCamera = GameObject.Find("Close-up Camera");
		FogProbe probe = (FogProbe)closeUpCamera.AddComponent(typeof(FogProbe));
		Get<CloseUpInWorld>("Close-up Overlay").enabled = false;
		closeUpCamera.GetComponent<Camera>().enabled = true;
		Engine.Run(0.1f);
		Assert.False(probe.fogWhileRendering);
		// Fog is off while the close-up camera renders but is on again afterwards.
		Assert.True(RenderSettings.fog);
	}
}
