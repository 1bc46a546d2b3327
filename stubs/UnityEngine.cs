// Stand-in for the Unity engine, which can't run here: only what the scripts, the example and the tests call.
// Engine.Frame plays one frame of Unity's loop; the host sends collisions with GameObject.SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		internal static List<Timer> timers = new List<Timer> ();

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.down = Input.pressed;
			Input.pressed = new List<KeyCode> ();
			var live = scripts.Where (s => s.enabled && s.gameObject.activeSelf).ToList ();
			foreach (var s in live.Where (s => !s.started)) {
				s.started = true;
				Call (s, "Start");
			}
			foreach (var s in live)
				Call (s, "Update");
			foreach (var t in timers.Where (t => t.due <= Time.time).ToList ())
				if (timers.Contains (t))
					t.due = Time.time + t.step ();
			timers.RemoveAll (t => t.due < Time.time);
		}

		internal static void Call (object target, string method, params object[] args) {
			target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, args);
		}

		// A step returns the seconds until it runs again, or -1 when it is done: Frame then drops it.
		internal static void Schedule (MonoBehaviour owner, string name, float delay, Func<float> step) {
			if (delay >= 0)
				timers.Add (new Timer { owner = owner, name = name, due = Time.time + delay, step = step });
		}
	}

	class Timer { public MonoBehaviour owner; public string name; public float due; public Func<float> step; }

	public class GameObject {
		/// <summary>
		/// Any string is accepted here; Unity throws when the tag is not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;
		List<Component> components = new List<Component> ();
		public GameObject () => transform = AddComponent<Transform> ();
		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			if (component is MonoBehaviour script)
				Engine.scripts.Add (script);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public void SendMessage (string methodName, object value) {
			foreach (var script in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (script, methodName, value);
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void Invoke (string methodName, float time) => InvokeRepeating (methodName, time, -1);

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.Schedule (this, methodName, time, () => {
				Engine.Call (this, methodName);
				return repeatRate;
			});
		}

		public bool IsInvoking (string methodName) => Engine.timers.Exists (t => t.owner == this && t.name == methodName);

		public void CancelInvoke (string methodName) => Engine.timers.RemoveAll (t => t.owner == this && t.name == methodName);

		// Runs to the first yield now, as Unity does; a WaitForSeconds holds the next step back.
		public void StartCoroutine (IEnumerator routine) {
			Func<float> step = () => !routine.MoveNext () ? -1 : routine.Current is WaitForSeconds wait ? wait.seconds : 0;
			Engine.Schedule (this, null, step (), step);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 forward { get; private set; } = new Vector3 (0, 0, 1);
		List<Transform> children = new List<Transform> ();

		public void LookAt (Transform target) {
			float x = target.position.x - position.x, y = target.position.y - position.y, z = target.position.z - position.z;
			float length = (float)Math.Sqrt (x * x + y * y + z * z);
			forward = new Vector3 (x / length, y / length, z / length);
		}

		/// <summary>
		/// Only appends to the parent's list; Unity's SetParent also detaches the child from its
		/// old parent.
		/// </summary>
		public void SetParent (Transform parent) => parent.children.Add (this);
		public Transform GetChild (int index) => children[index];
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static Color red => new Color { r = 1, a = 1 };
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Time {
		public static float deltaTime, time;
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static List<KeyCode> pressed = new List<KeyCode> (), down = new List<KeyCode> ();
		public static void PressKey (KeyCode key) => pressed.Add (key);
		public static bool GetKeyDown (KeyCode key) => down.Contains (key);
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true for good here; in Unity it turns false when the clip ends.
		/// </summary>
		public void Play () => isPlaying = true;
	}

	public class Camera : Behaviour {
		/// <summary>
		/// A settable field here; in Unity Camera.main is read-only and finds the enabled camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main;
	}

	public class Rigidbody : Component {
		public float mass = 1;
		public bool isKinematic;
		public Vector3 velocity;

		/// <summary>
		/// Adds force over mass to velocity at once, like ForceMode.Impulse; Unity's default
		/// AddForce spreads the force over the physics step.
		/// </summary>
		public void AddForce (float x, float y, float z) {
			if (!isKinematic)
				velocity = new Vector3 (velocity.x + x / mass, velocity.y + y / mass, velocity.z + z / mass);
		}
	}

	public class NavMeshAgent : Behaviour {
		public Vector3 destination;
	}

	public class Collider : Component { }

	public class Collision {
		public GameObject gameObject { get; }
		public Collision (GameObject other) => gameObject = other;
	}

	public class Animator : Behaviour {
		public Dictionary<string, StateMachineBehaviour> behaviours = new Dictionary<string, StateMachineBehaviour> ();
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		Dictionary<string, float> floats = new Dictionary<string, float> ();
		public void SetBool (string name, bool value) => bools[name] = value;
		public bool GetBool (string name) => bools.GetValueOrDefault (name);
		public void SetFloat (string name, float value) => floats[name] = value;
		public float GetFloat (string name) => floats.GetValueOrDefault (name);

		/// <summary>
		/// Calls OnStateEnter inside this call; Unity switches state on the Animator's next update.
		/// </summary>
		public void Play (string stateName) {
			if (behaviours.TryGetValue (stateName, out var behaviour))
				behaviour.OnStateEnter (this, new AnimatorStateInfo (), 0);
		}
	}

	public class StateMachineBehaviour {
		public virtual void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public struct AnimatorStateInfo { }
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
		public Color color;
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
		public int buildIndex;
	}

	public static class SceneManager {
		static Scene active;

		/// <summary>
		/// Switches at once; Unity's LoadScene completes in the next frame.
		/// </summary>
		public static void LoadScene (string sceneName) => Load (new Scene { name = sceneName, buildIndex = -1 });
		public static void LoadScene (int sceneBuildIndex) => Load (new Scene { buildIndex = sceneBuildIndex });
		public static Scene GetActiveScene () => active;

		// The scene's objects end with it: their scripts get no more frames, Invokes or coroutines.
		static void Load (Scene scene) {
			active = scene;
			Engine.scripts.Clear ();
			Engine.timers.Clear ();
		}
	}
}
