// Stand-in for the Unity engine: only the members the scripts call, and in Host the engine's own
// part, which runs frames of the objects in the scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;

	public static implicit operator bool (Object o) { return o != null; }
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	public bool activeSelf = true;
	internal List<Component> components = new List<Component>();

	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Host.objects.Add(this);
	}

	public void SetActive (bool value) { activeSelf = value; }

	public T AddComponent<T> () where T : Component, new() {
		T component = new T();
		component.gameObject = this;
		components.Add(component);
		Host.call(component, "Awake");
		return component;
	}

	public T GetComponent<T> () where T : Component { return (T)components.Find(c => c is T); }

	public Component GetComponent (string type) { return components.Find(c => c.GetType().Name == type); }

	public static GameObject Find (string name) { return Host.objects.Find(o => o.activeSelf && o.name == name); }

	public static GameObject FindGameObjectWithTag (string tag) { return Host.objects.Find(o => o.activeSelf && o.tag == tag); }

	public void SendMessage (string method, params object[] args) {
		foreach (Component c in components.ToArray())
			Host.call(c, method, args);
	}
}

public class Component : Object {
	public GameObject gameObject;

	public Transform transform { get { return gameObject.transform; } }

	public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }

	public Component GetComponent (string type) { return gameObject.GetComponent(type); }
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	public void Invoke (string method, float seconds) { Host.invokes.Add((this, method, Host.time + seconds)); }
}

// A child keeps its place and turn relative to its parent
public class Transform : Component {
	Vector3 localPosition = Vector3.zero;
	Quaternion localRotation = Quaternion.identity;
	Transform parentTransform;

	public Vector3 position {
		get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
		set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
	}

	public Quaternion rotation {
		get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
		set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
	}

	// Keeps the world place and turn it had
	public Transform parent {
		set { Vector3 p = position; Quaternion r = rotation; parentTransform = value; position = p; rotation = r; }
	}

	public Vector3 forward { get { return rotation * Vector3.forward; } }
	public Vector3 right { get { return rotation * Vector3.right; } }

	// A target at its own place leaves the turn as it is
	public void LookAt (Vector3 target) {
		Vector3 direction = target - position;
		if (direction.magnitude > 0)
			rotation = Quaternion.LookRotation(direction);
	}
}

public static class Time {
	public static readonly float deltaTime = 1f / 60;
}

public static class Debug {
	public static void Log (object message) { Console.WriteLine(message); }
}

public static class Application {
	// The host's builder of each scene, by index
	public static Action[] levels;
	public static int loadedLevel = -1;

	// Loads at the start of the next frame
	public static void LoadLevel (int index) { Host.levelToLoad = index; }
}

// Kept in memory
public static class PlayerPrefs {
	static Dictionary<string, string> values = new Dictionary<string, string>();

	public static bool HasKey (string key) { return values.ContainsKey(key); }
	public static string GetString (string key) { return values.GetValueOrDefault(key, ""); }
	public static void SetString (string key, string value) { values[key] = value; }
	// Nothing to write out: the values live in memory only
	public static void Save () { }
	public static void DeleteAll () { values.Clear(); }
}

// Set by the host
public static class Input {
	public static Dictionary<string, float> axes = new Dictionary<string, float>();
	public static List<string> buttons = new List<string>();

	public static float GetAxis (string name) { return axes.GetValueOrDefault(name); }
	public static bool GetButton (string name) { return buttons.Contains(name); }
}

public static class Random {
	static System.Random random = new System.Random();

	public static int Range (int min, int max) { return random.Next(min, max); }
}

public class AnimationState {
	public string name;
	public float normalizedTime;
	internal bool playing;
}

// Every clip is a placeholder that lasts 1 s and plays once; one plays at a time
public class Animation : Behaviour {
	Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

	public AnimationState this[string name] {
		get {
			if (!states.ContainsKey(name))
				states[name] = new AnimationState { name = name };
			return states[name];
		}
	}

	public bool IsPlaying (string name) { return this[name].playing; }

	// Starts the clip when it is not playing, and stops the others at once
	public void CrossFade (string name) {
		if (IsPlaying(name))
			return;
		foreach (AnimationState state in states.Values)
			state.playing = false;
		this[name].playing = true;
		this[name].normalizedTime = 0;
	}

	// An ended clip stops and rewinds
	internal void advance () {
		foreach (AnimationState state in states.Values) {
			if (state.playing && (state.normalizedTime += Time.deltaTime) >= 1) {
				state.playing = false;
				state.normalizedTime = 0;
			}
		}
	}
}

// A box of this size around its object's position
public class Collider : Component {
	public bool isTrigger;
	public Vector3 size = new Vector3(1, 1, 1);

	internal bool overlaps (Collider other) {
		Vector3 d = transform.position - other.transform.position;
		return Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y && Math.Abs(d.z) * 2 < size.z + other.size.z;
	}
}

public class BoxCollider : Collider { }

// Moves without colliding
public class CharacterController : Component {
	public void Move (Vector3 motion) { transform.position += motion; }
}

// A mass of 1, no gravity and no drag
public class Rigidbody : Component {
	public Vector3 velocity;

	// The force acts for one frame
	public void AddForce (Vector3 force) { velocity += force * Time.deltaTime; }
}

public class ControllerColliderHit { }

public class SkinnedMeshRenderer : Component { }

public class AudioClip : Object { }

// Plays by writing the clip's name
public class AudioSource : Behaviour {
	public AudioClip clip;

	public void Play () { Debug.Log("[SOUND] " + clip.name); }
}

public static class Screen {
	public static int width = 800, height = 600;
}

// Looks straight down at one pixel a unit, the screen's centre under it
public class Camera : Behaviour {
	public static Camera main {
		get {
			GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
			return camera ? camera.GetComponent<Camera>() : null;
		}
	}

	public Vector3 WorldToScreenPoint (Vector3 point) {
		Vector3 eye = transform.position;
		return new Vector3(Screen.width / 2 + point.x - eye.x, Screen.height / 2 + point.z - eye.z, eye.y - point.y);
	}
}

public enum FontStyle { Bold }

public class GUIStyle {
	public int fontSize;
	public FontStyle fontStyle;
}

public class GUISkin {
	public GUIStyle label = new GUIStyle();
}

public struct Rect {
	public float x, y, width, height;

	public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public static class GUI {
	public static GUISkin skin = new GUISkin();
	// The labels drawn in the last frame, for the host to read
	public static List<string> labels = new List<string>();

	public static void Label (Rect position, string text) { labels.Add(text); }
}

[AttributeUsage(AttributeTargets.Method)]
public class RPC : Attribute { }

// The engine's part: one call runs frames of the scene's objects
public static class Host {
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
	internal static int levelToLoad = -1;
	internal static float time;
	static HashSet<Behaviour> started = new HashSet<Behaviour>();
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

	public static void run (int frames) {
		for (int i = 0; i < frames; i++) {
			if (levelToLoad >= 0) {
				objects.Clear();
				invokes.Clear();
				started.Clear();
				touching.Clear();
				Application.loadedLevel = levelToLoad;
				levelToLoad = -1;
				Application.levels[Application.loadedLevel]();
			}
			each<MonoBehaviour>(start);
			each<Rigidbody>(body => body.transform.position += body.velocity * Time.deltaTime);
			triggers();
			each<MonoBehaviour>(b => { start(b); call(b, "Update"); });
			time += Time.deltaTime;
			foreach (var invoke in invokes.FindAll(i => i.due <= time)) {
				invokes.Remove(invoke);
				call(invoke.target, invoke.method);
			}
			each<Animation>(animation => animation.advance());
			GUI.labels.Clear();
			each<MonoBehaviour>(b => call(b, "OnGUI"));
		}
	}

	static void start (MonoBehaviour behaviour) {
		if (started.Add(behaviour))
			call(behaviour, "Start");
	}

	// On active objects only, with disabled behaviours left out, as things stand at each call
	static void each<T> (Action<T> act) where T : Component {
		foreach (GameObject o in objects.ToArray())
			foreach (Component c in o.components.ToArray())
				if (c is T && o.activeSelf && !(c is Behaviour b && !b.enabled))
					act((T)c);
	}

	// OnTriggerEnter to both objects when two colliders start to overlap and one is a trigger
	static void triggers () {
		List<Collider> colliders = new List<Collider>();
		each<Collider>(colliders.Add);
		HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
		foreach (Collider a in colliders) {
			foreach (Collider b in colliders) {
				if (a.gameObject == b.gameObject || !a.overlaps(b))
					continue;
				now.Add((a, b));
				if (!touching.Contains((a, b)) && (a.isTrigger || b.isTrigger))
					a.gameObject.SendMessage("OnTriggerEnter", b);
			}
		}
		touching = now;
	}

	// Calls the method of that name that the component's class declares, unless it is disabled
	internal static void call (Component target, string method, params object[] args) {
		MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m != null && !(target is Behaviour b && !b.enabled))
			m.Invoke(target, args);
	}
}

}
