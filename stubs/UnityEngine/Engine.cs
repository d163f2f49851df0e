// The host's side of the engine stand-in, a class of its own (Unity has none by this name): it
// steps frames in Unity's order, takes the player's input, records what was drawn and reported,
// makes the blank placeholder assets and loads levels through the loaders that the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	// A Box, Label, Button or DrawTexture: its text or texture name, and the alpha of GUI.color.
	public sealed record Drawing(string Kind, string Name, float Alpha);

	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static string levelToLoad, click;
		private static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly List<(GameObject target, float time)> doomed = new List<(GameObject, float)>();
		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		private static int frame;
		private static KeyCode nextKey;
		private static string nextClick;

		// What the last frame drew.
		public static readonly List<Drawing> Drawn = new List<Drawing>();

		// Each sound started ("sound clip volume"), Debug.Log line ("log ..."), opened address
		// ("open ...") and quit, in order since the run began; each is also handed to Listener.
		public static readonly List<string> Reports = new List<string>();
		public static Action<string> Listener;

		public static bool Quit { get; internal set; }

		public static void Register(string level, Action loader) => levels[level] = loader;

		// Begins a new run with that level: time, player prefs, random and reports anew.
		public static void Load(string level) {
			Time.time = 0;
			frame = 0;
			Quit = false;
			PlayerPrefs.ints.Clear();
			Reports.Clear();
			Drawn.Clear();
			axes.Clear();
			Random.generator = new System.Random(1);
			LoadLevel(level);
		}

		private static void LoadLevel(string level) {
			foreach (GameObject gameObject in objects) gameObject.destroyed = true;
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			levelToLoad = null;
			Application.loadedLevelName = level;
			levels[level]();
		}

		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		// Delivered in the next frame's OnGUI.
		public static void KeyUp(KeyCode key) => nextKey = key;

		// Presses, in the next frame, the button with that text or texture name.
		public static void Click(string text) => nextClick = text;

		public static void Run(float seconds) {
			for (int frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0 && !Quit; frames--) Step();
		}

		public static void Step() {
			frame++;
			Time.time += Time.deltaTime;
			GUI.color = Color.white;
			Drawn.Clear();
			List<Component> components = objects.SelectMany(o => o.components).ToList();
			List<MonoBehaviour> scripts = components.OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour script in scripts) {
				if (script.enabled && !script.started) {
					script.started = true;
					Send(script, "Start");
				}
			}
			Send(scripts, "Update");
			foreach (Routine routine in routines.ToList()) {
				if (routine.frame == frame) continue;
				routine.frame = frame;
				if (routine.owner.IsDestroyed || !routine.steps.MoveNext()) routines.Remove(routine);
			}
			foreach (Animation animation in components.OfType<Animation>()) {
				if (animation.enabled) animation.Advance(Time.deltaTime);
			}
			foreach (AudioSource source in components.OfType<AudioSource>()) source.Advance(Time.deltaTime);
			Send(scripts, "LateUpdate");
			foreach (Camera camera in components.OfType<Camera>().Where(c => c.enabled)) {
				List<MonoBehaviour> onCamera = scripts.Where(s => s.owner == camera.owner).ToList();
				Send(onCamera, "OnPreRender");
				Send(onCamera, "OnPostRender");
			}
			Event.current = new Event { type = nextKey == KeyCode.None ? EventType.Repaint : EventType.KeyUp, keyCode = nextKey };
			click = nextClick;
			nextKey = KeyCode.None;
			nextClick = null;
			Send(scripts, "OnGUI");
			click = null;
			foreach ((GameObject target, float time) due in doomed.Where(d => d.time <= Time.time).ToList()) {
				doomed.Remove(due);
				Remove(due.target);
			}
			if (levelToLoad != null) LoadLevel(levelToLoad);
		}

		private static void Send(List<MonoBehaviour> scripts, string message) {
			foreach (MonoBehaviour script in scripts) {
				if (script.enabled && script.started && !script.IsDestroyed) Send(script, message);
			}
		}

		// Calls the message by name, public or not, with no parameters, where the script has it.
		private static void Send(MonoBehaviour script, string message) {
			(Type, string) key = (script.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method)) {
				messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			}
			try {
				method?.Invoke(script, null);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		private sealed class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps) {
			if (steps.MoveNext()) routines.Add(new Routine { owner = owner, steps = steps, frame = frame });
			return new Coroutine();
		}

		// At the end of the frame in which that time has come.
		internal static void Destroy(GameObject target, float delay) => doomed.Add((target, Time.time + delay));

		private static void Remove(GameObject target) {
			target.transform.parent?.children.Remove(target.transform);
			foreach (Transform child in target.transform.children.ToList()) Remove(child.owner);
			target.destroyed = true;
			objects.Remove(target);
		}

		internal static void Report(string line) {
			Reports.Add(line);
			Listener?.Invoke(line);
		}

		// Blank placeholder assets.
		public static Texture Texture(string name, int width, int height) => new Texture { name = name, width = width, height = height };

		public static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

		public static TextAsset Text(string text) => new TextAsset { text = text };

		public static void AddClip(Animation animation, string name, float length) => animation.states[name] = new AnimationState { length = length };

		public static IEnumerable<string> Playing(Animation animation) => animation.states.Where(s => s.Value.playing).Select(s => s.Key);
	}
}
