// The start: does the engine's part for the game's scripts. It builds each scene the code loads by
// name, runs its frames and takes the player's input from standard input, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Start
{
	public static void Main () { Run (Console.In); }

	public static void Run (TextReader input)
	{
		// Invariant culture makes float.Parse read "55.5" and ToString ("0.00") print a dot
		// whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Index 0 is the start scene and level1 to level10 take indexes 1 to 10, so a level's
		// build index equals its number.
		SceneManager.scenes = new [] { "startingwindow" }.Concat (Enumerable.Range (1, 10).Select (i => "level" + i)).ToArray ();
		SceneManager.build = Build;
		// The flag is static, and a previous run that quit leaves it set, so it is cleared before
		// the loop.
		SceneManager.quit = false;
		// Loading clears the objects a previous run left behind before it builds the start scene.
		SceneManager.Load (0);
		// Holds the trigger zones the player car is in: "enter" and "exit" change the set, and
		// every frame of "wait" sends OnTriggerStay to each zone in it.
		HashSet<GameObject> inside = new HashSet<GameObject> ();
		string line;
		// Reading stops at the end of input or as soon as a clicked script quits, so later lines
		// are never read.
		while (!SceneManager.quit && (line = input.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank and one-word lines are skipped and print no screen line.
			if (words.Length < 2)
				continue;
			// Only "parking" and "police" name a zone, the damagebar and car2 objects; any other
			// word finds nothing here, so enter and exit ignore it.
			GameObject trigger = Find (words [1] == "parking" ? "damagebar" : words [1] == "police" ? "car2" : null);
			// Build gives every scene, the start scene included, a car with a Collider, and that
			// Collider is what the zones receive in trigger messages.
			Collider player = Find ("car").GetComponent<Collider> ();
			switch (words [0]) {
			case "click":
				Click (words [1]);
				// A frame without Update only carries out a load the click asked for, so the
				// screen line already shows the new scene.
				SceneManager.Frame (false);
				break;
			case "wait":
				// The count is the seconds over the fixed frame length, rounded: "wait 1" gives 50
				// frames and "wait 0.02" gives one.
				for (int frame = 0; frame < Math.Round (float.Parse (words [1]) / Time.unscaledDeltaTime); frame++) {
					// OnTriggerStay goes out before each frame's Update; a hidden zone, or one
					// from a scene loaded before, is skipped.
					foreach (GameObject zone in inside)
						if (zone.activeInHierarchy && SceneManager.objects.Contains (zone))
							zone.SendMessage ("OnTriggerStay", player);
					SceneManager.Frame (true);
				}
				break;
			case "drive":
				player.transform.position = new Vector3 (float.Parse (words [1]), 0, float.Parse (words [2]));
				break;
			case "enter":
				// No OnTriggerEnter is sent; the zone first hears of the car through OnTriggerStay
				// on the next wait.
				if (trigger != null)
					inside.Add (trigger);
				break;
			case "exit":
				// OnTriggerExit goes out only for a zone that was entered, so a second exit does
				// nothing.
				if (inside.Remove (trigger))
					trigger.SendMessage ("OnTriggerExit", player);
				break;
			}
			Console.WriteLine (Screen ());
		}
	}

	public static GameObject Find (string name)
	{
		return SceneManager.objects.Find (o => o.name == name);
	}

	// A click reaches the first script in the scene with that public method, unless it is the
	// method of a level button that is hidden or not interactable.
	static void Click (string name)
	{
		Button button = Find (name)?.GetComponent<Button> ();
		// A name with no Button, such as a menu action, passes straight through; only a locked or
		// hidden level button blocks the click.
		if (button != null && !(button.interactable && button.gameObject.activeInHierarchy))
			return;
		// Objects are searched in creation order, so a method defined by two scripts runs only on
		// the first one made.
		foreach (GameObject o in SceneManager.objects.ToArray ())
			foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour> ()) {
				MethodInfo method = script.GetType ().GetMethod (name);
				// The declaring type check keeps out inherited public methods such as
				// StartCoroutine or GetType, so only a method the script's own class defines can
				// be clicked.
				if (method != null && method.DeclaringType == script.GetType ()) {
					method.Invoke (script, null);
					return;
				}
			}
	}

	static string Screen ()
	{
		string shown = "", open = "";
		// Active objects are listed in creation order: those without a Button under shown,
		// interactable buttons under open, and locked buttons in neither.
		foreach (GameObject o in SceneManager.objects.Where (o => o.activeInHierarchy)) {
			Button button = o.GetComponent<Button> ();
			if (button == null)
				shown += " " + o.name;
			else if (button.interactable)
				open += " " + o.name;
		}
		string line = SceneManager.scenes [SceneManager.loaded] + " | time " + Time.timeScale + " | audio " + (AudioListener.pause ? "paused" : "on") + " | shown:" + shown;
		if (open != "")
			line += " | open:" + open;
		GameObject clock = Find ("timer"), police = Find ("car2");
		// The timer is made only in a level, together with car2 and the damagebar, so those
		// lookups succeed whenever it is found.
		if (clock != null)
			line += " | timer " + clock.GetComponent<Text> ().text
				+ " | police bar " + police.GetComponent<Image> ().fillAmount.ToString ("0.00")
				+ " | parking bar " + Find ("damagebar").GetComponent<Image> ().fillAmount.ToString ("0.00")
				+ " | police distance " + Vector3.Distance (police.transform.position, Find ("car").transform.position).ToString ("0.00");
		return line;
	}

	static GameObject Make (string name, bool active)
	{
		GameObject o = new GameObject (name);
		o.SetActive (active);
		return o;
	}

	// Every scene holds the controller's objects; a level adds the police car, the parking zone,
	// the timer and the AdMob script. The controller is made last, so it starts last.
	static void Build (string scene)
	{
		bool level = scene != "startingwindow";
		// The menu objects are shown only in the start scene, and the level list starts hidden
		// even there.
		GameObject mainmenu = Make ("mainmenu", !level), scripts = Make ("scripts", !level), levelselect = Make ("levelselect", false);
		GameObject[] buttons = new GameObject [10];
		for (int i = 0; i < buttons.Length; i++) {
			// Each level button is active itself but parented to levelselect, so it shows only
			// while the list does; only level1 starts interactable.
			buttons [i] = Make ("level" + (i + 1), true);
			buttons [i].transform.parent = levelselect.transform;
			buttons [i].AddComponent<Button> ().interactable = i == 0;
		}
		GameObject mainscreen = Make ("mainscreen", level), popup = Make ("popup", level), pop = Make ("pop", level), paused = Make ("paused", false);
		GameObject failed = Make ("levelfailed", false), cleared = Make ("levelcleared", false);
		GameObject car = Make ("car", level), car1 = Make ("car1", level), car2 = Make ("car2", level), car3 = Make ("car3", level);
		car.tag = "Player";
		car.AddComponent<Collider> ();
		if (level) {
			// The police car starts 20 units along z from the player car, which stays at the
			// origin until a drive command.
			car2.transform.position = new Vector3 (0, 0, 20);
			followcar police = car2.AddComponent<followcar> ();
			police.player = car.transform;
			police.bar = car2.AddComponent<Image> ();
			police.levelfailed = failed;
			police.mainscreen = mainscreen;
			police.car = car;
			police.car2 = car2;
			police.car3 = car3;
			GameObject zone = Make ("damagebar", true), clock = Make ("timer", true);
			damagebar parking = zone.AddComponent<damagebar> ();
			parking.bar = zone.AddComponent<Image> ();
			parking.Max_health = 100;
			parking.mainscreen = mainscreen;
			parking.levelCleared = cleared;
			parking.script = zone;
			parking.timer = clock;
			timer countdown = clock.AddComponent<timer> ();
			countdown.TimeOfLevel = 60;
			countdown.TimerText = clock.AddComponent<Text> ();
			countdown.failed = failed;
			countdown.onscreen = mainscreen;
			countdown.script = clock;
			Make ("AdmobScript", true).AddComponent<AdmobScript> ();
		}
		controller menu = Make ("controller", true).AddComponent<controller> ();
		menu.levelfailed = failed;
		menu.levelcleared = cleared;
		menu.mainmenu = mainmenu;
		menu.levelselect = levelselect;
		menu.paused = paused;
		menu.car = car;
		menu.car1 = car1;
		menu.car2 = car2;
		menu.car3 = car3;
		menu.popup = popup;
		menu.pop = pop;
		menu.scripts = scripts;
		menu.LevelsButton = buttons;
	}
}
