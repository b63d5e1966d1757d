// The start: a console host standing in for the device. It builds the splash scene and SceneGame from
// the game's scripts as the scenes would hold them, runs frames, and takes the player's taps as
// commands from standard input, one a line (see README.md).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Loads the splash, then hands each trimmed line of standard input to Command until input ends
	/// or Application.Quit sets Engine.quit; a level the game asks for with LoadLevel is built
	/// inside a frame, not here.
	/// </summary>
	public static void Main () {
		Load("SceneLaunch");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Command(line.Trim());
		}
	}

	/// <summary>
	/// Engine.Load calls buildLevel, so Build must be set first; later LoadLevel calls from the
	/// game reuse it through Engine.Frame.
	/// </summary>
	public static void Load (string level) {
		Engine.buildLevel = Build;
		Engine.Load(level);
	}

	static void Build (string level) {
		// Every name but SceneGame, such as SceneLaunch, builds the splash object alone.
		if (level != "SceneGame") {
			new GameObject("GameLaunch").AddComponent<ScriptGameLaunch>();
			return;
		}
		GameObject manager = new GameObject("GameManager");
		ScriptGameManager gameManager = manager.AddComponent<ScriptGameManager>();
		manager.AddComponent<Fading>();
		manager.AddComponent<InputController>();
		manager.AddComponent<ScriptStoreManager>();
		gameManager.panelStore = image("PanelStore");
		gameManager.panelStore.gameObject.AddComponent<Animator>();
		gameManager.panelGallery = image("PanelGallery");
		gameManager.panelGallery.gameObject.AddComponent<Animator>();
		thrown<ScriptTomato>("Tomato");
		thrown<ScriptFlower>("Flower");
		thrown<ScriptEgg>("Egg");
		thrown<ScriptBird>("Bird");
		GameObject ole = new GameObject("Ole");
		ole.AddComponent<ScriptOle>();
		ole.AddComponent<AudioSource>();
		GameObject character = new GameObject("Character");
		character.AddComponent<ScriptDefend>();
		// ScriptDefend fetches its Animator with GetComponent in Start, so the Animator must sit
		// on the same object.
		character.AddComponent<Animator>();
		ScriptVideoManager videoManager = new GameObject("VideoManager").AddComponent<ScriptVideoManager>();
		videoManager.recButton = image("RecButton");
		videoManager.stopButton = image("StopButton");
		videoManager.alertRec = image("AlertRec");
		videoManager.customDialogShare = image("DialogShare");
		videoManager.customDialogShareWhats = image("DialogShareWhats");
		videoManager.customDialogShare.gameObject.SetActive(false);
		videoManager.customDialogShareWhats.gameObject.SetActive(false);
	}

	/// <summary>
	/// Checks run in order: post, wait, key, then Component.Method, and both splits are made for
	/// every line: "wait 0.5" splits on '.' into "wait 0" and "5", but Find("wait 0") gives null,
	/// so only the wait branch runs, advancing 5 frames of 0.1 s.
	/// </summary>
	public static void Command (string line) {
		string[] words = line.Split(' ');
		string[] call = line.Split('.');
		Component component = call.Length == 2 ? Find(call[0]) : null;
		// Only public methods with no parameters are found; a private or missing name falls
		// through to the message.
		MethodInfo method = component == null ? null : component.GetType().GetMethod(call[1], Type.EmptyTypes);
		float seconds;
		KeyCode key;
		if (words.Length == 2 && words[0] == "post") {
			NotificationCenter.DefaultCenter().PostNotification(null, words[1]);
		} else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out seconds)) {
			Engine.Run(seconds);
		} else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out key)) {
			// The key is held for exactly one frame, so GetKey sees it only in that frame's
			// Update.
			Input.held.Add(key);
			Engine.Frame();
			Input.held.Remove(key);
		} else if (method != null) {
			method.Invoke(component, null);
		} else {
			Console.WriteLine("There is no " + line + " here; try Component.Method, post Name, wait N or key Escape");
		}
	}

	/// <summary>
	/// Gives the first component whose class name matches exactly, in object then component order,
	/// or null when none does.
	/// </summary>
	public static Component Find (string type) {
		return Engine.objects.SelectMany(gameObject => gameObject.components).FirstOrDefault(component => component.GetType().Name == type);
	}

	static Image image (string name) {
		return new GameObject(name).AddComponent<Image>();
	}

	/// <summary>
	/// ScriptBird and ScriptEgg look these components up in Start, so all of them must be on the
	/// thrown object.
	/// </summary>
	static void thrown<T> (string name) where T : MonoBehaviour, new() {
		GameObject gameObject = new GameObject(name);
		gameObject.AddComponent<T>();
		gameObject.AddComponent<Animator>();
		gameObject.AddComponent<SpriteRenderer>();
		gameObject.AddComponent<AudioSource>();
	}
}
