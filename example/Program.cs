// The example host: it does Unity's part for the game's scripts. It loads "MainMenu" as the game does,
// then takes one command a line as the player's input and runs one frame after each (see the README).
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

// Scenes are registered before the first Load, because Engine.Load only prints an error and builds
// nothing for a name it does not know.
Scenes.Register ();
Engine.Load ("MainMenu");
// This first frame runs Awake and Start of the menu's scripts before any command is read.
Engine.Step ();
string line;
while (!Engine.quit && (line = Console.ReadLine ()) != null) {
	var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	// A missing word gives "" instead of throwing. "send MainMenu" with no method therefore sends
	// "", which reports no receiver.
	string Arg (int i) => i < words.Length ? words [i] : "";
	// Keys are held only for the frame run after this command. The next frame sees them as
	// released.
	var held = new KeyCode [0];
	try {
		switch (words [0]) {
		case "show": Show (); break;
		case "send": Find (Arg (1))?.SendMessage (Arg (2)); break;
		case "key":
			if (Enum.TryParse (Arg (1), out KeyCode key)) held = new [] { key };
			else Console.WriteLine ("unknown key " + Arg (1));
			break;
		case "touch": Find (Arg (1))?.SendMessage ("OnTriggerEnter", Find ("Player")?.GetComponent<Collider> ()); break;
		case "wait":
			// The seconds are parsed again on each pass. "wait 1" runs about ten frames of 0.1 s,
			// and "wait 0" runs none. The continue skips the single frame that every other command
			// gets.
			for (float t = 0; t < float.Parse (Arg (1), CultureInfo.InvariantCulture); t += Engine.frameSeconds) Engine.Step ();
			continue;
		case "ad":
			if (Enum.TryParse (Arg (1), out ShowResult result)) Advertisement.result = result;
			else Console.WriteLine ("unknown result " + Arg (1));
			break;
		case "set": PlayerPrefs.SetInt (Arg (1), int.Parse (Arg (2))); break;
		case "load": Engine.Load (Arg (1)); break;
		default: Console.WriteLine ("unknown command " + words [0]); break;
		}
		// Unknown commands also get this frame.
		Engine.Step (Engine.frameSeconds, held);
	} catch (Exception e) {
		// Script exceptions arrive here unwrapped, so the script's own message is printed and the
		// loop goes on.
		Console.WriteLine ("error: " + e.Message);
	}
}

// Only active objects are found. The null then makes the callers' ?. skip the message.
static GameObject Find (string name) {
	var go = GameObject.Find (name);
	if (go == null) Console.WriteLine ("no object " + name);
	return go;
}

static void Show () {
	foreach (var go in Engine.objects) {
		// Only the immediate parent is shown, as in "CheckPoint1/Light".
		var parent = go.transform.parent == null ? "" : go.transform.parent.gameObject.name + "/";
		var line = "  " + parent + go.name + (go.activeSelf ? "" : " (inactive)");
		if (go.GetComponent<Canvas> () is Canvas canvas) line += canvas.enabled ? " shown" : " hidden";
		if (go.GetComponent<Button> () is Button button) line += button.enabled ? " button" : " button disabled";
		if (go.GetComponent<Image> () is Image image) line += " image " + (image.sprite?.name ?? "blank");
		if (go.GetComponent<Text> () is Text text) line += " text " + text.text;
		if (go.renderer is Renderer renderer) line += renderer.enabled ? " lit" : " dark";
		Console.WriteLine (line);
	}
	// The level's statics keep their values across loads, so they are printed only while a level
	// manager is active.
	if (GameObject.Find ("_LevelManager") != null)
		Console.WriteLine ($"  score {LevelManager.score}, bonuses {LevelManager.bonuses}, health {LevelManager.playerH}, max health {LevelManager.playerMH}, lives {LevelManager.lives}");
}
