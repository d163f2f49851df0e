// The Graveyard's level as the host loads it: each object that the scripts look up, with the
// components and field values that they need and blank placeholder assets (textures with a name
// and a size, audio and animation clips with a name and a length; the lyrics ship in src/).
// Registered with the engine stand-in as the level "Graveyard"; the tests load it too.
using System.IO;
using UnityEngine;

/// <summary>
/// Load registers Build under Level and then loads it. Engine.Load resets time, player prefs, the
/// random seed, reports and axes, then marks every existing object destroyed before calling Build,
/// so each Load starts from a fresh copy of this level.
/// </summary>
public static class Scene {
	public const string Level = "Graveyard";

	public static void Load() {
		// Must come before Engine.Load, which looks the loader up by name in a dictionary and
		// throws for a name never registered; registering again only replaces the loader.
		Engine.Register(Level, Build);
		Engine.Load(Level);
	}

	private static GameObject Make(string name, float x, float y, float z, GameObject parent = null) {
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent?.transform;
		gameObject.transform.position = new Vector3(x, y, z);
		return gameObject;
	}

	private static T Add<T>(GameObject gameObject) where T : Component => (T)gameObject.AddComponent(typeof(T));

	// Sets a field by its name, as a saved scene does.
	private static void Field(object target, string name, object value) => target.GetType().GetField(name).SetValue(target, value);

	/// <summary>
	/// Attaches a source with a placeholder clip but does not start it; callers that want sound
	/// from the first frame call Play on the result.
	/// </summary>
	private static AudioSource Sound(GameObject gameObject, string clip, float length) {
		AudioSource source = Add<AudioSource>(gameObject);
		source.clip = Engine.Clip(clip, length);
		return source;
	}

	/// <summary>
	/// Every picture is the same blank 512 by 256 texture except for its name, which is what a
	/// Drawing records for a drawn texture.
	/// </summary>
	private static Texture Picture(string name) => Engine.Texture(name, 512, 256);

	/// <summary>
	/// The file is an embedded resource of the assembly holding Subtitles, found by its exact
	/// manifest name; GetManifestResourceStream gives null for an unknown name, and the
	/// StreamReader then throws during the load.
	/// </summary>
	private static TextAsset Lyrics(string file) {
		using StreamReader reader = new StreamReader(typeof(Subtitles).Assembly.GetManifestResourceStream(file));
		return Engine.Text(reader.ReadToEnd());
	}

	private static void Build() {
		// The woman, just inside the gate; Up walks her toward the chapel.
		GameObject avatar = Make("Avatar", 0, 0, 34);
		Add<CharacterController>(avatar);
		Animation animation = Add<Animation>(avatar);
		// Lengths are in seconds. Each state starts with wrap mode Once, so it stops by itself
		// when its time reaches its length unless a script changes that.
		foreach ((string clip, float length) in new[] {
			("idle", 4f), ("walk normal", 2f), ("walk head up", 2f), ("walk head down", 2f), ("walk backwards", 2f),
			("turn left", 3f), ("turn right", 3f), ("sit down", 3f), ("sit", 4f), ("get up", 3f), ("halt", 1f),
			("empty", 0.5f), ("idle1", 3f), ("idle2", 3f), ("sit1", 3f), ("sit2", 3f), ("die", 3f), ("dead", 1f) }) {
			Engine.AddClip(animation, clip, length);
		}
		Sound(avatar, "song", 120);
		GameObject head = Make("head", 0, 1.5f, 34, avatar);
		Add<Look>(Make("neck", 0, 1.4f, 34, avatar));
		GameObject bench = Make("Bench", 1.1f, 0, 5);
		// Euler(0, 180, 0) is a half turn about y, taking forward (0, 0, 1) to (0, 0, -1), so the
		// bench faces toward lower z.
		bench.transform.rotation = Quaternion.Euler(0, 180, 0);
		Add<AvatarControl>(avatar).avatar = avatar;
		AvatarAnimation avatarAnimation = Add<AvatarAnimation>(avatar);
		avatarAnimation.bench = bench.transform;
		avatarAnimation.head = head;
		avatarAnimation.avatar = avatar;
		AvatarFace face = Add<AvatarFace>(avatar);
		// Type.GetField finds only public fields and gives null for a missing name, so each string
		// must match a public field of AvatarFace or SetValue throws while the level loads.
		foreach (string part in new[] { "leftLid", "rightLid", "jaw", "leftEye", "rightEye" }) Field(face, part, Make(part, 0, 1.6f, 34, head).transform);
		Add<Death>(avatar).avatar = avatar;

		GameObject mainCamera = Make("Main Camera", 0, 1.8f, 37);
		// Three units behind the woman and 1.8 up; x = 5 tips forward down (its y becomes -sin
		// 5°), then the half turn about y points it toward lower z.
		mainCamera.transform.rotation = Quaternion.Euler(5, 180, 0);
		Camera camera = Add<Camera>(mainCamera);
		Add<Follow>(mainCamera).target = avatar.transform;
		Add<GrayscaleEffect>(mainCamera);
		Add<NoiseEffect>(mainCamera);
		Add<GlowEffect>(mainCamera);
		Add<ColorCorrectionEffect>(mainCamera);
		Add<TotSoftBlurEffect>(mainCamera);

		GameObject closeUpCamera = Make("Close-up Camera", 0, 0, 0);
		Camera closeCamera = Add<Camera>(closeUpCamera);
		// Engine.Step sends OnPreRender and OnPostRender only to scripts on objects whose camera
		// is enabled, so NoFog here gets neither while this stays false.
		closeCamera.enabled = false;
		Add<NoFog>(closeUpCamera);
		GameObject closeUpOverlay = Make("Close-up Overlay", 0, 0, 0);
		Add<Renderer>(closeUpOverlay);
		CloseUpInWorld closeUpInWorld = Add<CloseUpInWorld>(closeUpOverlay);
		closeUpInWorld.closeCamera = closeCamera;
		closeUpInWorld.avatar = avatar.transform;
		Add<CameraOverlay>(closeUpOverlay).mainCamera = camera;
		GameObject closeUpGuiCamera = Make("Close-up GUI Camera", 0, 0, 0);
		Add<Camera>(closeUpGuiCamera);
		CloseUp closeUp = Add<CloseUp>(closeUpGuiCamera);
		closeUp.totStyle = new GUIStyle();
		closeUp.avatarLocation = avatar.transform;

		GameObject sounds = Make("Sounds", 0, 0, 0);
		Add<Sounds>(sounds).avatarLocation = avatar.transform;
		FootSteps footSteps = Add<FootSteps>(sounds);
		footSteps.avatar = avatar;
		// Ten fields, step1 to step10, each with a 0.4 second clip of the same name.
		for (int i = 1; i <= 10; i++) Field(footSteps, "step" + i, Engine.Clip("step" + i, 0.4f));
		foreach (string ambience in new[] { "AmbienceOutside", "AmbienceInside", "AmbienceCenter", "AmbienceWind" }) {
			// Engine.Load clears the reports before Build runs, so these four and then the city
			// make the first five sound reports of each run.
			Sound(Make(ambience, 0, 0, 20), ambience, 3600).Play();
		}
		SoundsInSpace soundsInSpace = Add<SoundsInSpace>(Make("Sounds In Space", 0, 0, 25));
		soundsInSpace.avatar = avatar.transform;
		// The fields sound1 to sound8 get clips named space1 to space8.
		for (int i = 1; i <= 8; i++) Field(soundsInSpace, "sound" + i, Engine.Clip("space" + i, 3));
		GameObject city = Make("Sounds From City", 150, 0, 60);
		Sound(city, "city", 3600).Play();
		Add<SoundsFromCity>(city);

		GameObject ui = Make("Interface", 0, 0, 0);
		Instructions instructions = Add<Instructions>(ui);
		instructions.instructionsStyle = new GUIStyle();
		instructions.instructions = Picture("instructions");
		instructions.totUrl = Picture("totUrl");
		Fade fade = Add<Fade>(ui);
		fade.totStyle = new GUIStyle();
		fade.avatarPos = avatar.transform;
		fade.fadeTexture = Picture("fade");
		fade.totUrl = instructions.totUrl;
		fade.buyTexture = Picture("buy");
		GameSystem gameSystem = Add<GameSystem>(ui);
		gameSystem.mainCamera = camera;
		gameSystem.blackTexture = Picture("black");
		Credits credits = Add<Credits>(Make("Credits", 0, 0, 0, ui));
		credits.creditsStyle = new GUIStyle();
		credits.totTexture = Picture("tot");
		credits.titleTexture = Picture("title");
		credits.authorTexture = Picture("authors");
		credits.instructTexture = Picture("press ESC");
		GameObject subtitlesObject = Make("Subtitles", 0, 0, 0, ui);
		// Program's screen command reads the GUIText of Subtitles, Subtitles under and Framerate
		// under Interface by these names, so all three need one.
		Add<GUIText>(subtitlesObject);
		Subtitles subtitles = Add<Subtitles>(subtitlesObject);
		subtitles.subtitleStyle = new GUIStyle();
		subtitles.lyrics = Lyrics("lyrics.txt");
		subtitles.lyricsTime = Lyrics("lyricsTime.txt");
		Add<GUIText>(Make("Subtitles under", 0, 0, 0, ui));
		GameObject framerate = Make("Framerate", 0, 0, 0, ui);
		Add<GUIText>(framerate);
		Add<Framerate>(framerate);

		GameObject clock = Make("Clock", -8, 10, 2);
		Sound(clock, "bell", 4);
		Add<Clock>(clock);

		GameObject sun = Make("Sun", 0, 20, 0);
		Add<Light>(sun);
		GameObject closeUpLight = Make("Close-up Light", 0, 2, 33);
		Add<Light>(closeUpLight);
		Parent parent = Add<Parent>(closeUpLight);
		parent.myParent = avatar.transform;
		parent.yOffset = -2;
		parent.zOffset = 1;
		GameObject sky = Make("Sky", 0, 50, 0);
		Add<Renderer>(sky);
		Atmosphere atmosphere = Add<Atmosphere>(Make("Atmosphere", 0, 0, 0));
		atmosphere.sky = sky;
		atmosphere.sun = sun;
		atmosphere.closeUpLight = closeUpLight;
		atmosphere.shadowMap = new Material();
		atmosphere.avatar = avatar.transform;
		GameObject floor = Make("Floor", 0, 0, 20);
		Add<Renderer>(floor);
		Add<CloudMotion>(Make("Clouds", 0, 0, 0)).floor = floor;
		Add<SkyMotion>(Make("Skybox", 0, 0, 0)).theSkybox = new Material();
		Wind wind = Add<Wind>(Make("Wind", 0, 0, 0));
		// Fields treeA to treeJ take objects Tree0 to Tree9: even i gives x -6, odd gives x 6, and
		// z is 6 + 3i, so treeJ (i = 9) stands at (6, 0, 33).
		for (int i = 0; i < 10; i++) Field(wind, "tree" + (char)('A' + i), Make("Tree" + i, i % 2 == 0 ? -6 : 6, 0, 6 + 3 * i).transform);

		GameObject bird = Make("Bird", 0, 0.1f, 20);
		Add<Renderer>(Make("Bird_Flying", 0, 0.1f, 20, Make("Armature_Fly", 0, 0.1f, 20, bird)));
		Add<Renderer>(Make("Bird_Sitting", 0, 0.1f, 20, Make("Armature_Sit", 0, 0.1f, 20, bird)));
		Add<BirdMotion>(bird);
		BirdAppearance birdAppearance = Add<BirdAppearance>(bird);
		birdAppearance.redbreastFlyTX = Picture("redbreast flying");
		birdAppearance.redbreastSitTX = Picture("redbreast sitting");
		birdAppearance.sparrowFlyTX = Picture("sparrow flying");
		birdAppearance.sparrowSitTX = Picture("sparrow sitting");
		Add<BirdAnimation>(bird);
		Add<Birds>(Make("Birds", 0, 0, 0));
		// The landing spots, on the graves and the path; the scale spreads where a bird lands.
		GameObject birdTargets = Make("BirdTargets", 0, 0, 0);
		foreach ((float x, float y, float z, float spread) in new[] { (-4f, 0.6f, 10f, 0.3f), (4f, 0.6f, 15f, 0.3f), (-5f, 0.6f, 22f, 0.3f), (5f, 0.6f, 28f, 0.3f), (0f, 0f, 18f, 1f), (0f, 0f, 8f, 1f) }) {
			// Only x and z are scaled: the first four spots sit 0.6 up with a spread of 0.3, the
			// last two on the ground with a spread of 1.
			Make("Spot", x, y, z, birdTargets).transform.localScale = new Vector3(spread, 1, spread);
		}

		GameObject gravesCameraObject = Make("Graves Camera", 0, 0, 0);
		Camera gravesCamera = Add<Camera>(gravesCameraObject);
		gravesCamera.enabled = false;
		GameObject graves = Make("Grave Spotting", 0, 0, 0);
		Add<Renderer>(graves);
		GraveSpotting graveSpotting = Add<GraveSpotting>(graves);
		graveSpotting.gravesCamera = gravesCamera;
		graveSpotting.skySpot = Make("Sky Spot", 0, 12, 20).transform;
		// Fields spotA to spotE take Grave A to Grave E: x alternates -4 and 4, z is 8 + 4i, so
		// Grave E (i = 4) is at (-4, 1, 24).
		for (int i = 0; i < 5; i++) Field(graveSpotting, "spot" + (char)('A' + i), Make("Grave " + (char)('A' + i), i % 2 == 0 ? -4 : 4, 1, 8 + 4 * i).transform);
		graveSpotting.overlayMaterial = new Material();
		Add<CameraOverlay>(graves).mainCamera = camera;

		GameObject fullScreenCamera = Make("Full Screen Camera", 0, 1.8f, 37);
		Add<Camera>(fullScreenCamera);
		Add<FullScreenRenderTexture>(fullScreenCamera).totStyle = new GUIStyle();
		FullScreenMainCam fullScreenMainCam = Add<FullScreenMainCam>(Make("Full Screen", 0, 0, 0));
		fullScreenMainCam.totStyle = new GUIStyle();
		// Sized from the screen at load time; the name set here replaces the "RenderTexture" name
		// the constructor gives.
		fullScreenMainCam.fullScreenTexture = new RenderTexture(Screen.width, Screen.height, 24) { name = "full screen" };
	}
}
