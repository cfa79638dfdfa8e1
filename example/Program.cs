// The host's part: loads the scene "bottelmain", runs typed commands and prints the screen.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using Object = UnityEngine.Object;

public static class Program {

	static T Make<T> (string name) where T : Component, new () => new GameObject (name).AddComponent<T> ();

	public static void BuildLevel () {
		// Three tagged sphere-collider bottles at x = -1, 0 and 1, ten units ahead, so
		// LevelManager counts 3 and a ray from the origin towards (x, 0, 10) meets just that one.
		for (int x = -1; x <= 1; x++) {
			SphereCollider bottle = Make<SphereCollider> ("bottle");
			bottle.gameObject.tag = "bottle";
			bottle.transform.position = new Vector3 (x, 0, 10);
		}
		Make<LevelManager> ("LevelManager");
		Make<weponfire> ("FPSController (1)");
		Make<GoogleMobileAdsDemoScript> ("ads");
		Make<FREECAM2> ("FREECAM2");
		LevelChange level = Make<LevelChange> ("LevelChange");
		level.startcanvas = Make<Canvas> ("start");
		level.mainCanvas = Make<Canvas> ("hud");
		level.pauseCanvas = Make<Canvas> ("pause");
		level.levelComplete = Make<Canvas> ("complete");
		level.levelFailed = Make<Canvas> ("failed");
		level.pauseCanvas.enabled = level.levelComplete.enabled = level.levelFailed.enabled = false;
		level.levelText = Make<Text> ("level");
		level.timeTXT = Make<Text> ("time");
		level.bottleshoot = Make<Text> ("hit");
		level.bulletsTxt = Make<Text> ("bullets");
		level.scoreText = Make<Text> ("score");
		level.highScoreTxt = Make<Text> ("best");
		level.starImage = Make<Image> ("stars");
		level.starSprite = Array.ConvertAll (new[] { "0", "1", "2", "3" }, stars => new Sprite { name = stars });
		level.grayScale = Make<Grayscale> ("grayscale");
		level.grayScale.enabled = false;
		Make<SoundController> ("SoundController").music = Make<AudioSource> ("music");
		SensitivityChange sensitivity = Make<SensitivityChange> ("SensitivityChange");
		sensitivity.axis = Make<ETCTouchPad> ("FreeLookTouchPad");
		sensitivity.sensitSlide = Make<Slider> ("slider");
	}

	public static void Load () {
		// The builder must be registered before LoadScene, which clears the scene and runs it;
		// Step(0) then gives the new scripts Awake and Start without advancing time.
		SceneManager.builders["bottelmain"] = BuildLevel;
		SceneManager.LoadScene ("bottelmain");
		Engine.Step (0);
	}

	public static string Screen () {
		// Starts with the scene name and appends one part per behaviour in creation order, which
		// is why tests can match runs like "start up | level 3"; behaviours with no arm below add
		// nothing.
		string line = SceneManager.loadedScene;
		foreach (Behaviour shown in Object.FindObjectsOfType<Behaviour> ()) {
			line += shown switch {
				Canvas canvas => canvas.enabled ? " | " + canvas.gameObject.name + " up" : "",
				Text text => " | " + text.gameObject.name + " " + text.text,
				Image stars => " | stars " + stars.sprite?.name,
				Grayscale grayscale => " | grayscale " + grayscale.enabled,
				AudioSource music => " | music " + music.isPlaying,
				ETCTouchPad pad => " | pad speed " + pad.axisX.speed + "/" + pad.axisY.speed + " swipe " + pad.swipeIn,
				_ => ""
			};
		}
		return line + " | saved level " + PlayerPrefs.GetInt ("level") + " | time scale " + Time.timeScale + " | volume " + AudioListener.volume;
	}

	public static void Run (string[] words) {
		switch (words[0]) {
		// E.g. "wait 13" runs 104 steps; at time scale 0 they add no game time.
		case "wait":
			// Frames of 1/8 s, which add up exactly.
			for (int frame = (int) MathF.Round (float.Parse (words[1]) * 8); frame > 0; frame--)
				Engine.Step (0.125f);
			break;
		case "aim":
			GameObject.Find ("FPSController (1)").transform.forward = new Vector3 (float.Parse (words[1]), float.Parse (words[2]), float.Parse (words[3]));
			break;
		case "slide":
			Object.FindObjectOfType<Slider> ().value = float.Parse (words[1]);
			break;
		default:
			// Any other command is Type.method, e.g. "LevelChange.Pause": it calls that public
			// method on the first script whose class name matches, passing one bool when a second
			// word is given.
			string[] button = words[0].Split ('.');
			MonoBehaviour script = Array.Find (Object.FindObjectsOfType<MonoBehaviour> (), found => found.GetType ().Name == button[0]);
			script.GetType ().GetMethod (button[1]).Invoke (script, words.Length > 1 ? new object[] { bool.Parse (words[1]) } : null);
			// Gives objects the call created, such as those of a freshly loaded scene, their Awake
			// and Start before the screen is read, without advancing time.
			Engine.Step (0);
			break;
		}
	}

	public static void Main () {
		Load ();
		Console.WriteLine (Screen ());
		// A blank line, unknown command, missing or unparsable argument, or unmatched script
		// throws, and the catch prints the usage instead of the screen; the loop then reads on
		// until input ends.
		for (string command; (command = Console.ReadLine ()) != null;) {
			try {
				Run (command.Split (' ', StringSplitOptions.RemoveEmptyEntries));
				Console.WriteLine (Screen ());
			} catch (Exception) {
				Console.WriteLine ("commands: wait SECONDS | aim X Y Z | slide VALUE | Type.method [true|false]");
			}
		}
	}
}
