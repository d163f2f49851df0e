// Stand-in for Unity's engine (UnityEngine): time, input, application, player prefs, screen,
// settings, debug log, events and immediate-mode GUI, with only the members that The Graveyard's
// scripts call. Written here from those scripts and ../shared/design.md; not Unity's code.
// What the GUI draws is recorded for the frame (Engine.Drawn): there is no renderer.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime => 1 / 60f;
		public static float timeScale => 1;
	}

	public static class Input {
		public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out float value) ? value : 0;

		// This host holds no key but the axes.
		public static bool GetKey(string name) => false;
	}

	public static class Application {
		public static bool isEditor => false;
		public static string loadedLevelName { get; internal set; }

		// Recorded; nothing is opened.
		public static void OpenURL(string url) => Engine.Report("open " + url);

		public static void Quit() {
			Engine.Report("quit");
			Engine.Quit = true;
		}

		// At the end of this frame.
		public static void LoadLevel(string name) => Engine.levelToLoad = name;
	}

	// In memory; kept across LoadLevel.
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value) => ints[key] = value;

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
	}

	public static class Screen {
		public static int width => 1024;
		public static int height => 768;
		public static bool showCursor { get; set; } = true;
	}

	public enum QualityLevel {
		Simple,
		Good,
		Beautiful,
		Fantastic
	}

	public static class QualitySettings {
		public static QualityLevel currentLevel { get; set; } = QualityLevel.Good;
	}

	public static class RenderSettings {
		public static bool fog = true;
		public static Color fogColor;
	}

	public static class Debug {
		public static void Log(object message) => Engine.Report("log " + message);
	}

	public enum EventType {
		Repaint,
		KeyUp
	}

	public enum KeyCode {
		None,
		Escape
	}

	// This frame's input event, else Repaint.
	public sealed class Event {
		public EventType type;
		public KeyCode keyCode;

		public static Event current { get; internal set; } = new Event();
	}

	// Numbered as Unity's: the scripts cast the numbers.
	public enum TextAnchor {
		UpperCenter = 1,
		MiddleCenter = 4,
		LowerCenter = 7
	}

	public enum ScaleMode {
		ScaleToFit
	}

	public sealed class GUIStyle {
		public TextAnchor alignment;
	}

	// Each call is recorded with the alpha of GUI.color; a button is pressed when this frame's
	// click names its text or its texture.
	public static class GUI {
		public static Color color { get; set; } = Color.white;

		public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", text);

		public static void Box(Rect position, Texture image, GUIStyle style) => Draw("Box", image.name);

		public static void Label(Rect position, string text) => Draw("Label", text);

		public static bool Button(Rect position, string text) => Draw("Button", text);

		public static bool Button(Rect position, Texture image, GUIStyle style) => Draw("Button", image.name);

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) => Draw("DrawTexture", image.name);

		internal static bool Draw(string kind, string name) {
			Engine.Drawn.Add(new Drawing(kind, name, color.a));
			return name == Engine.click;
		}
	}

	public static class Graphics {
		public static void DrawTexture(Rect screenRect, Texture texture) => GUI.Draw("DrawTexture", texture.name);
	}
}
