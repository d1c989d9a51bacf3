// Example: plays the Unity engine's part for the level-select screen. It builds the screen's objects, sends
// them Awake and Start, then turns each line of standard input into an event and prints what the screen shows:
// load_lvl Stage 5, load_lvl_9 Stage 9, loadADS, loadNext, loadPrev (the screen's buttons), next (the
// next-stage button), Escape (the key held for one frame), frame (one frame of one second), open (the screen
// opened again, while persist and crossScene stay).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

if (args.Length > 0) Application.persistentDataPath = args [0];
Time.deltaTime = 1;
new GameObject ("persist").AddComponent<persistentData> ();
new GameObject ("crossScene").AddComponent<crossSceneData> ();
GameObject [] screen = open ();
show ();
string line;
while ((line = Console.ReadLine ()) != null) {
	string [] words = line.Trim ().Split (' ', 2);
	try {
		if (words [0] == "open") screen = open ();
		else if (words [0] == "next") screen [1].GetComponent<Button> ().onClick.Invoke ();
		else if (words [0] == "frame" || words [0] == "Escape") {
			Input.held = words [0] == "Escape" ? KeyCode.Escape : KeyCode.None;
			foreach (GameObject g in screen) g.SendMessage ("Update");
			Input.held = KeyCode.None;
		}
		else screen [0].SendMessage (words [0], words.Length > 1 ? words [1] : null);
	} catch (Exception e) {
		Console.WriteLine (e.GetBaseException ().Message); // the engine logs a script's exception and goes on
	}
	show ();
}

GameObject [] open () {
	for (int w = 1; w <= 2; w++) {
		GameObject world = new GameObject ("world" + w);
		world.AddComponent<Animator> ();
		for (int l = 1; l <= 9; l++) {
			GameObject stars = new GameObject ("stars", new GameObject ("lvl" + l, world));
			for (int s = 1; s <= 3; s++) new GameObject ("str" + s, stars).SetActive (false);
		}
	}
	GameObject levels = new GameObject ("levelSelect");
	selectLVL select = levels.AddComponent<selectLVL> ();
	select.coin = text ("coin");
	select.time = text ("time");
	select.alert = text ("alert");
	select.lives = text ("lives");
	levels.AddComponent<worldSlide> ();
	GameObject next = new GameObject ("next");
	next.AddComponent<Button> ();
	next.AddComponent<LoadNext> ();
	GameObject spinner = new GameObject ("spinner");
	spinner.AddComponent<AudioSource> ();
	spinner.AddComponent<rotation> ();
	GameObject [] objects = { levels, next, spinner };
	foreach (GameObject g in objects) g.SendMessage ("Awake");
	foreach (GameObject g in objects) g.SendMessage ("Start");
	return objects;
}

Text text (string name) { return new GameObject (name).AddComponent<Text> (); }

void show () {
	selectLVL s = screen [0].GetComponent<selectLVL> ();
	Console.WriteLine ("scene: " + SceneManager.loaded + " | coins: " + s.coin.text + " time: " + s.time.text
		+ " lives: " + s.lives.text + " | alert: " + s.alert.text);
	for (int w = 1; w <= 2; w++) {
		var stars = Enumerable.Range (1, 9).Select (l => Enumerable.Range (1, 3)
			.Count (s => GameObject.Find ("world" + w + "/lvl" + l + "/stars/str" + s) != null)); // Find sees active stars alone
		Console.WriteLine ("world" + w + ": slideIN " + GameObject.Find ("world" + w).GetComponent<Animator> ().GetBool ("slideIN")
			+ " stars " + string.Join (" ", stars));
	}
	Console.WriteLine ("spinner: " + screen [2].transform.eulerAngles.z + " degrees");
}
