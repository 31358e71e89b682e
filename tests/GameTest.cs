using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine and the example's scenes, with what the player would see or hear
/// captured. A handler runs as a button or the engine calls it, then one frame runs.
/// </summary>
public abstract class GameTest {
	readonly StringWriter console = new StringWriter ();

	protected GameTest () {
		Engine.Reset ();
		LevelManager.bonuses = LevelManager.playerH = LevelManager.playerMH = LevelManager.lives = 0;
		Scenes.Register ();
		Console.SetOut (console);
	}

	protected string Output => console.ToString ();

	protected static void Load (string scene) {
		Engine.Load (scene);
		Engine.Step ();
	}

	protected static void Send (string name, string method) {
		GameObject.Find (name).SendMessage (method);
		Engine.Step ();
	}

	protected static void Touch (string name) {
		GameObject.Find (name).SendMessage ("OnTriggerEnter", GameObject.Find ("Player").GetComponent<Collider> ());
		Engine.Step ();
	}

	protected static bool Active (string name) => GameObject.Find (name) != null;
	protected static T Get<T> (string name) where T : Component => GameObject.Find (name).GetComponent<T> ();
}
