// Stand-in for Unity's engine (UnityEngine): objects, game objects, components, behaviours and
// the transform hierarchy, with only the members that The Graveyard's scripts call. Written here
// from those scripts and ../shared/design.md; not Unity's code. The frame loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		private string objectName = "";
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		// False for null and for what has been destroyed.
		public static implicit operator bool(Object o) => o != null && !o.IsDestroyed;

		internal virtual bool IsDestroyed => destroyed;

		// Copies a game object with its children and components, at that position and rotation.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only game objects: a component throws here, whereas Unity copies its game object.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// A component throws here, whereas Unity destroys components too.
		/// </summary>
		public static void Destroy(Object obj, float t) => Engine.Destroy((GameObject)obj, t);
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public Light light => GetComponent<Light>();

		public Component AddComponent(Type componentType) {
			Component component = (Component)Activator.CreateInstance(componentType, true);
			component.owner = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		// By the type's name alone, whichever assembly holds it.
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		// By name, or by path ("Interface/Credits"); a leading "/" means a root object.
		public static GameObject Find(string name) {
			string[] path = name.TrimStart('/').Split('/');
			IEnumerable<Transform> found = Engine.objects.Select(o => o.transform).Where(t => t.name == path[0] && (name[0] != '/' || t.parent == null));
			foreach (string step in path.Skip(1)) found = found.SelectMany(t => t.children).Where(t => t.name == step);
			return found.FirstOrDefault()?.owner;
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name);
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Skip(1)) {
				Component copied = component.Copy();
				copied.owner = copy;
				copy.components.Add(copied);
			}
			foreach (Transform child in transform.children.ToList()) child.owner.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object {
		internal GameObject owner;

		public override string name { get => owner.name; set => owner.name = value; }
		internal override bool IsDestroyed => owner.destroyed;

		public Transform transform => owner.transform;
		public Renderer renderer => owner.renderer;
		public Animation animation => owner.animation;
		public Camera camera => owner.GetComponent<Camera>();
		public AudioSource audio => owner.GetComponent<AudioSource>();
		public GUIText guiText => owner.GetComponent<GUIText>();

		public Component GetComponent(Type type) => owner.GetComponent(type);
		public Component GetComponent(string type) => owner.GetComponent(type);
		public T GetComponent<T>() where T : Component => owner.GetComponent<T>();

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Runs the routine to its first yield now; the engine resumes it each frame after Update.
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

		public static void print(object message) => Debug.Log(message);

		// A new instance (its own private state) with the public fields and enabled state copied.
		internal override Component Copy() {
			MonoBehaviour copy = (MonoBehaviour)Activator.CreateInstance(GetType());
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				field.SetValue(copy, field.GetValue(this));
			}
			copy.enabled = enabled;
			return copy;
		}
	}

	public sealed class Coroutine {
	}

	public sealed class Transform : Component, IEnumerable {
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Vector3 position {
			// Parent scale is ignored here, unlike Unity.
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation {
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value.Normalized() : Quaternion.Inverse(parentTransform.rotation) * value.Normalized();
		}

		public Vector3 localEulerAngles {
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		// Setting it keeps the world position and rotation.
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);

		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

		// Points the forward axis at the target, the up axis kept up.
		public void LookAt(Transform target) => LookAt(target.position);

		public void LookAt(Vector3 worldPosition) {
			Vector3 forward = worldPosition - position;
			float length = forward.magnitude;
			if (length == 0) return;
			rotation = Quaternion.Euler(-MathF.Asin(forward.y / length) * Mathf.Rad2Deg, MathF.Atan2(forward.x, forward.z) * Mathf.Rad2Deg, 0);
		}

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}
}
