// Stand-in for the Unity engine, which can't run here: only the members the game's scripts call,
// plus the host's part (Engine): the scene's objects and the frame loop. Instead of drawing and
// playing, each component prints what the player would see or hear, a line each with the game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<string> buildLevel;
		public static string pendingLevel;
		public static bool quit;
		static List<Scheduled> scheduled = new List<Scheduled>();

		public static void Log (string text) {
			Console.WriteLine("[" + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + "] " + text);
		}

		public static void Load (string level) {
			foreach (MonoBehaviour script in scripts()) Call(script, "OnDestroy", null);
			foreach (GameObject gameObject in objects) gameObject.destroyed = true;
			objects.Clear();
			scheduled.Clear();
			pendingLevel = null;
			buildLevel(level);
			startAll();
		}

		public static void Run (float seconds) {
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Frame();
		}

		public static void Frame () {
			Time.time += Time.deltaTime;
			startAll();
			// Update reaches every started script, enabled or not; Unity skips disabled
			// behaviours.
			foreach (MonoBehaviour script in scripts()) Call(script, "Update", null);
			foreach (Scheduled entry in scheduled.ToArray()) {
				if (entry.due <= Time.time + 0.001f && scheduled.Remove(entry)) run(entry);
			}
			if (pendingLevel != null) Load(pendingLevel);
		}

		public static void Call (object target, string method, object value) {
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null) info.Invoke(target, info.GetParameters().Length == 0 ? null : new object[] { value });
		}

		internal static void Schedule (Scheduled entry) {
			if (entry.routine == null) scheduled.Add(entry);
			else run(entry);
		}

		internal static void CancelInvoke (MonoBehaviour owner) {
			scheduled.RemoveAll(entry => entry.owner == owner && entry.routine == null);
		}

		static MonoBehaviour[] scripts () {
			return objects.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToArray();
		}

		static void startAll () {
			foreach (MonoBehaviour script in scripts().Where(script => !script.started)) {
				script.started = true;
				Call(script, "Start", null);
			}
		}

		static void run (Scheduled entry) {
			if (entry.routine == null) {
				Call(entry.owner, entry.method, null);
				entry.due += entry.rate;
				if (entry.rate > 0) scheduled.Add(entry);
			} else if (entry.routine.MoveNext()) {
				WaitForSeconds wait = entry.routine.Current as WaitForSeconds;
				entry.due = Time.time + (wait == null ? 0 : wait.seconds);
				scheduled.Add(entry);
			}
		}
	}

	class Scheduled {
		public MonoBehaviour owner;
		public IEnumerator routine;
		public string method;
		public float due, rate;
	}

	public class GameObject {
		public string name;
		public List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add(this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Only prints here; Unity's SetActive(false) also stops the object's scripts and hides it.
		/// </summary>
		public void SetActive (bool value) {
			show(name + (value ? " active" : " inactive"));
		}

		internal void show (string text) {
			if (!destroyed) Engine.Log(text);
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// A message that no script takes is dropped silently here; Unity's SendMessage logs an
		/// error by default when it finds no receiver.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			if (gameObject.destroyed) return;
			foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>()) Engine.Call(script, methodName, value);
		}

		protected void show (string text) {
			gameObject.show(gameObject.name + " " + GetType().Name + " " + text);
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				show(value ? "enabled" : "disabled");
				isEnabled = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Schedule(new Scheduled { owner = this, routine = routine });
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.Schedule(new Scheduled { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke () {
			Engine.CancelInvoke(this);
		}
	}

	// Renderer is no Behaviour in Unity; here they share the printed enabled.
	public class Renderer : Behaviour {}

	public class SpriteRenderer : Renderer {}

	public class Animator : Behaviour {
		public void SetTrigger (string name) {
			show("trigger " + name);
		}
	}

	public class AudioSource : Behaviour {
		public void Play () {
			show("play");
		}

		public void Stop () {
			show("stop");
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float time;
		/// <summary>
		/// Fixed step here; Unity's deltaTime varies from frame to frame.
		/// </summary>
		public static float deltaTime = 0.1f;
	}

	public static class Mathf {
		public static float Clamp01 (float value) {
			return Math.Max(0f, Math.Min(1f, value));
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static List<KeyCode> held = new List<KeyCode>();

		public static bool GetKey (KeyCode key) {
			return held.Contains(key);
		}
	}

	public static class Application {
		public static void LoadLevel (string name) {
			Engine.Log("LoadLevel " + name);
			Engine.pendingLevel = name;
		}

		public static void Quit () {
			Engine.Log("Quit");
			Engine.quit = true;
		}

		/// <summary>
		/// Only logs the address here; Unity opens it.
		/// </summary>
		public static void OpenURL (string url) {
			Engine.Log("OpenURL " + url);
		}
	}

	public class WWW {
		public static string EscapeURL (string s) {
			return WebUtility.UrlEncode(s);
		}
	}
}

namespace UnityEngine.UI {
	/// <summary>
	/// Image is no MonoBehaviour here, unlike in Unity UI, so Engine never starts or updates it.
	/// </summary>
	public class Image : Behaviour {}

	public class Text : Behaviour {}
}
