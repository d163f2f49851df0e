/*
 * Checks what the interface draws and does: the opening credits, the instructions page, the
 * darkening past the gate into the quit screen, and the start-up cursor and image effects per
 * quality level. Drawings are read from Engine.Drawn by kind, name and alpha, and buttons are
 * pressed with Engine.Click. Opened pages and quitting show in Engine.Reports and Engine.Quit.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class InterfaceTests : GameTest {
	[Fact]
	public void TheOpeningCreditsFadeInAndOutInTurnThenStop() {
		string[] pictures = { "tot", "title", "authors", "press ESC" };
		List<(float Time, string Name, float Alpha)> shown = new List<(float, string, float)>();
		// This steps until 101 seconds of game time, logging time, name and alpha of every credit
		// picture drawn.
		while (Time.time < 101) {
			Engine.Step();
			foreach (Drawing drawing in Engine.Drawn.Where(d => pictures.Contains(d.Name))) shown.Add((Time.time, drawing.Name, drawing.Alpha));
		}
		// Distinct keeps the order of first appearance, so the pictures must first show in this
		// order.
		Assert.Equal(pictures, shown.Select(s => s.Name).Distinct());
		List<(float Time, string Name, float Alpha)> studio = shown.Where(s => s.Name == "tot").ToList();
		// The first picture first draws at 20 to 20.1 seconds nearly transparent, reaches full
		// alpha, and last draws at 28.5 to 29.5 seconds nearly transparent again.
		Assert.InRange(studio[0].Time, 20, 20.1f);
		Assert.True(studio[0].Alpha < 0.05f);
		Assert.Contains(studio, s => s.Alpha == 1);
		Assert.InRange(studio.Last().Time, 28.5f, 29.5f);
		Assert.True(studio.Last().Alpha < 0.05f);
		Assert.False(Get<Credits>("Interface/Credits").enabled);
	}

	[Fact]
	public void EscapeShowsTheInstructionsWhoseLinkOpensTheStudioPage() {
		Engine.Run(1);
		Engine.KeyUp(KeyCode.Escape);
		Engine.Step();
		Assert.Contains(new Drawing("Label", "Trial 1.00", 1), Engine.Drawn);
		Assert.Contains(new Drawing("DrawTexture", "instructions", 1), Engine.Drawn);
		Assert.False(Get<Credits>("Interface/Credits").enabled);
		Engine.Click("totUrl");
		Engine.Step();
		Assert.Contains("open http://studio.example", Engine.Reports);
		// A second Escape release hides the instructions again.
		Engine.KeyUp(KeyCode.Escape);
		Engine.Step();
		Assert.DoesNotContain(Engine.Drawn, drawing => drawing.Name == "instructions");
	}

	private static void ReachQuitScreen() {
		// z = 40 lies past the gate; the quit screen must show its Restart button within ten
		// seconds.
		Avatar.transform.position = new Vector3(0, 0, 40);
		Assert.True(RunUntil(() => Engine.Drawn.Any(drawing => drawing.Name == "Restart"), 10));
	}

	[Fact]
	public void PastTheGateTheScreenDarkensThenFadesToTheQuitScreen() {
		Engine.Run(8);
		Assert.DoesNotContain(Engine.Drawn, drawing => drawing.Kind == "Box" && drawing.Name == "");
		Avatar.transform.position = new Vector3(0, 0, 37);
		Engine.Step();
		// At z = 37 the dark box has alpha 0.25, and at z = 38 it has 0.375, so it grows by 0.125
		// per unit of z.
		Assert.Contains(new Drawing("Box", "", 0.25f), Engine.Drawn);
		Avatar.transform.position = new Vector3(0, 0, 38);
		Engine.Step();
		Assert.Contains(new Drawing("Box", "", 0.375f), Engine.Drawn);
		ReachQuitScreen();
		Assert.Contains(Engine.Drawn, drawing => drawing.Name == "buy");
		Assert.Contains(Engine.Drawn, drawing => drawing.Name == "Buy the full version of The Graveyard");
		Assert.Contains(Engine.Drawn, drawing => drawing.Name == "Quit");
		Assert.False(Get<Credits>("Interface/Credits").enabled);
		Engine.Click("Restart");
		Engine.Step();
		// Restart puts her back at z = 34.
		Assert.Equal(34, Avatar.transform.position.z);

		ReachQuitScreen();
		Engine.Click("Quit");
		Engine.Step();
		Assert.True(Engine.Quit);
		Assert.DoesNotContain(Engine.Reports, report => report.StartsWith("open"));

		// After Quit the test loads a fresh scene before checking the buy button.
		Scene.Load();
		ReachQuitScreen();
		Engine.Click("Buy the full version of The Graveyard");
		Engine.Step();
		Assert.Contains("open http://studio.example/TheGraveyard/buy.html", Engine.Reports);
		Assert.True(Engine.Quit);
	}

	[Theory]
	[InlineData(QualityLevel.Simple)]
	[InlineData(QualityLevel.Good, "GrayscaleEffect")]
	[InlineData(QualityLevel.Beautiful, "GrayscaleEffect", "TotSoftBlurEffect")]
	[InlineData(QualityLevel.Fantastic, "GrayscaleEffect", "TotSoftBlurEffect", "NoiseEffect", "GlowEffect")]
	public void StartUpHidesTheCursorAndTurnsOnTheImageEffectsOfTheQualityLevel(QualityLevel level, params string[] effects) {
		// The cursor is shown first, so the later assertion proves start-up hid it.
		Screen.showCursor = true;
		QualitySettings.currentLevel = level;
		try {
			Engine.Step();
		} finally {
			// The quality level is set back even if the step throws, since the tests share one
			// engine per process.
			QualitySettings.currentLevel = QualityLevel.Good;
		}
		Assert.False(Screen.showCursor);
		// Where keeps this list's order, so each case must list its effects in that order; Simple
		// passes none, and none may be on.
		string[] on = new[] { "GrayscaleEffect", "TotSoftBlurEffect", "NoiseEffect", "GlowEffect" }.Where(effect => ((Behaviour)GameObject.Find("Main Camera").GetComponent(effect)).enabled).ToArray();
		Assert.Equal(effects, on);
	}

	[Fact]
	public void TheFrameRateShows() {
		Engine.Run(1);
		// At 60 steps a second, the frame rate reads "60.00".
		Assert.Equal("60.00", Get<GUIText>("Interface/Framerate").text);
	}
}
