// Stand-in for Unity's engine (UnityEngine): animation, audio, character controller, camera,
// renderer, light, GUIText and the asset types, with only the members that The Graveyard's
// scripts call. Written here from those scripts and ../shared/design.md; not Unity's code.
// There is no renderer and no sound output: a sound started is reported through Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum WrapMode {
		Once,
		Loop,
		ClampForever
	}

	public sealed class AnimationState {
		public float time;
		public float speed = 1;
		public float weight;
		public int layer;
		public WrapMode wrapMode = WrapMode.Once;
		internal bool playing;
		internal float targetWeight, fadeLength;

		public float length { get; internal set; }
	}

	public sealed class Animation : Behaviour {
		internal readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] => states[name];

		// Sets the wrap mode of every state.
		public WrapMode wrapMode {
			set {
				foreach (AnimationState state in states.Values) state.wrapMode = value;
			}
		}

		public bool IsPlaying(string name) => states[name].playing;

		public void Stop() {
			foreach (AnimationState state in states.Values) Rewind(state);
		}

		// Stops the other states of its layer; a state already playing goes on from where it is.
		public void Play(string animation) {
			AnimationState state = states[animation];
			foreach (AnimationState other in states.Values) {
				if (other != state && other.layer == state.layer) Rewind(other);
			}
			Begin(state, 0);
			state.weight = 1;
		}

		// Fades the state in and the others of its layer out over fadeLength seconds.
		public void CrossFade(string animation, float fadeLength = 0.3f) {
			AnimationState state = states[animation];
			foreach (AnimationState other in states.Values) {
				if (other != state && other.layer == state.layer && other.playing) {
					other.targetWeight = 0;
					other.fadeLength = fadeLength;
				}
			}
			Begin(state, fadeLength);
		}

		private static void Begin(AnimationState state, float fadeLength) {
			if (!state.playing) {
				state.playing = true;
				state.time = 0;
				state.weight = 0;
			}
			state.targetWeight = 1;
			state.fadeLength = fadeLength;
		}

		private static void Rewind(AnimationState state) {
			state.playing = false;
			state.time = 0;
			state.weight = 0;
		}

		// Once stops at its end, Loop runs on, ClampForever holds; a state faded out stops.
		internal void Advance(float deltaTime) {
			foreach (AnimationState state in states.Values) {
				if (!state.playing) continue;
				state.time += deltaTime * state.speed;
				state.weight = state.fadeLength <= 0 ? state.targetWeight
					: Mathf.Clamp01(state.weight + Math.Sign(state.targetWeight - state.weight) * deltaTime / state.fadeLength);
				if (state.weight == 0 && state.targetWeight == 0 || state.wrapMode == WrapMode.Once && state.time >= state.length) Rewind(state);
			}
		}
	}

	public sealed class AudioClip : Object {
		public float length { get; internal set; }
	}

	// Plays until its clip's length has passed.
	public sealed class AudioSource : Behaviour {
		public AudioClip clip;
		private float sourceVolume = 1;
		private float playedTime = -1;

		// From 0 to 1.
		public float volume { get => sourceVolume; set => sourceVolume = Mathf.Clamp01(value); }

		public bool isPlaying => playedTime >= 0;

		public void Play() {
			playedTime = 0;
			Engine.Report("sound " + clip.name + " " + volume.ToString("0.00"));
		}

		public void Stop() => playedTime = -1;

		internal void Advance(float deltaTime) {
			if (isPlaying && (playedTime += deltaTime) >= clip.length) Stop();
		}

		// A one-shot: an object of its own that plays the clip and is destroyed at its end.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) {
			GameObject oneShot = new GameObject("One shot audio");
			oneShot.transform.position = position;
			AudioSource source = (AudioSource)oneShot.AddComponent(typeof(AudioSource));
			source.clip = clip;
			source.volume = volume;
			source.Play();
			Object.Destroy(oneShot, clip.length);
		}
	}

	// Moves by the speed over this frame, along the ground.
	public sealed class CharacterController : Component {
		public bool SimpleMove(Vector3 speed) {
			transform.position = transform.position + new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
			return true;
		}
	}

	public sealed class Camera : Behaviour {
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		public RenderTexture targetTexture;

		// A point of the view (0 to 1 across and up) at a distance along the view, in perspective.
		public Vector3 ViewportToWorldPoint(Vector3 position) {
			float height = 2 * position.z * MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float width = height * Screen.width / Screen.height;
			return transform.position + transform.rotation * new Vector3((position.x - 0.5f) * width, (position.y - 0.5f) * height, position.z);
		}
	}

	// Each renderer has a material of its own: a copied renderer gets a copy of it.
	public sealed class Renderer : Component {
		public bool enabled = true;
		public bool receiveShadows = true;
		public Material material = new Material();

		internal override Component Copy() {
			Renderer copy = (Renderer)base.Copy();
			copy.material = material.Copy();
			return copy;
		}
	}

	public sealed class Material : Object {
		private Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		public Color color {
			get => colors.TryGetValue("_Color", out Color value) ? value : Color.white;
			set => colors["_Color"] = value;
		}

		public void SetColor(string propertyName, Color color) => colors[propertyName] = color;

		internal Material Copy() {
			Material copy = (Material)MemberwiseClone();
			copy.colors = new Dictionary<string, Color>(colors);
			return copy;
		}
	}

	public sealed class Light : Behaviour {
		public Color color = Color.white;
	}

	public sealed class GUIText : Behaviour {
		public string text { get; set; } = "";
	}

	public class Texture : Object {
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public sealed class RenderTexture : Texture {
		public RenderTexture(int width, int height, int depth) {
			name = "RenderTexture";
			this.width = width;
			this.height = height;
		}
	}

	public sealed class TextAsset : Object {
		public string text { get; internal set; }
	}

	public sealed class Shader : Object {
	}
}
