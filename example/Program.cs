// The host's part of The Graveyard: loads the level and plays it from commands on standard input,
// one a line, until the input ends or the game quits (see README). Each sound started, Debug.Log
// line and opened address is printed as it happens.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Engine.Listener = Console.WriteLine;
Scene.Load();
string line;
while (!Engine.Quit && (line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	switch (words.FirstOrDefault()) {
		case "wait":
			Engine.Run(Number(words[1]));
			break;
		case "hold":
			Engine.SetAxis(words[1], Number(words[2]));
			Engine.Run(Number(words[3]));
			Engine.SetAxis(words[1], 0);
			break;
		case "key":
			Engine.KeyUp(Enum.Parse<KeyCode>(words[1]));
			Engine.Step();
			break;
		case "click":
			Engine.Click(string.Join(' ', words.Skip(1)));
			Engine.Step();
			break;
		case "screen":
			ShowScreen();
			break;
		case null:
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
	}
}

static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

static string Place(Vector3 p) => FormattableString.Invariant($"({p.x:0.00}, {p.y:0.00}, {p.z:0.00})");

static void ShowScreen() {
	Console.WriteLine(FormattableString.Invariant($"--- screen at {Time.time:0.00} s"));
	foreach (Drawing drawing in Engine.Drawn) {
		Console.WriteLine(FormattableString.Invariant($"drawn: {drawing.Kind} \"{drawing.Name}\", alpha {drawing.Alpha:0.00}"));
	}
	foreach (string text in new[] { "Interface/Subtitles", "Interface/Subtitles under", "Interface/Framerate" }) {
		Console.WriteLine($"text {text}: \"{GameObject.Find(text).GetComponent<GUIText>().text}\"");
	}
	GameObject avatar = GameObject.Find("Avatar");
	Console.WriteLine(FormattableString.Invariant($"woman: at {Place(avatar.transform.position)}, turned {avatar.transform.localEulerAngles.y:0} degrees, sitting {avatar.GetComponent<AvatarAnimation>().sitting}, playing: {string.Join(", ", Engine.Playing(avatar.animation))}"));
	GameObject camera = GameObject.Find("Main Camera");
	Console.WriteLine(FormattableString.Invariant($"camera: at {Place(camera.transform.position)}, field of view {camera.GetComponent<Camera>().fieldOfView:0.0}"));
}
