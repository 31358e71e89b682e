// The example's part of the engine: the three scenes, built in code as the scenes would hold them, with
// the Inspector fields wired. The tests build their scenes here too.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Load after the old objects are destroyed. A GameObject adds
/// itself to Engine.objects when it is constructed, so the builders return nothing.
/// </summary>
public static class Scenes {

	public static void Register () {
		Engine.scenes ["MainMenu"] = MainMenu;
		// These keys are the names Engine.Load is given and prints, spelt as they stand.
		Engine.scenes ["InAppurchase"] = InAppurchase;
		Engine.scenes ["MadLevel"] = MadLevel;
	}

	static void MainMenu () {
		var go = new GameObject ("MainMenu");
		go.AddComponent<AudioSource> ();
		var menu = go.AddComponent<mainmenu> ();
		menu.ratewind = Canvas ("RateWindow");
		menu.exitwind = Canvas ("ExitWindow");
		menu.playbtn = Button ("PlayButton");
		menu.morebtn = Button ("MoreButton");
		menu.ratebtn = Button ("RateButton");
		menu.exitbtn = Button ("ExitButton");
		menu.volumeBtn = Button ("VolumeButton");
		// Resources.Load gives null when no "on" file lies in the Resources folder beside the
		// program. In that case the sprite stays null and Show prints "blank".
		menu.volumeBtn.gameObject.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("on");
		// Only the button's GameObject is kept, so the script can deactivate the whole button.
		menu.AdsBtn = Button ("RemoveAdsButton").gameObject;
		menu.sound_touch = new AudioClip { name = "touch" };
	}

	static void InAppurchase () {
		var go = new GameObject ("Shop");
		go.AddComponent<AudioSource> ();
		var shop = go.AddComponent<inappurchase> ();
		// There are six Gun objects and seven Status objects, and Status6 starts inactive.
		shop.Gun = Enumerable.Range (0, 6).Select (i => new GameObject ("Gun" + i)).ToArray ();
		shop.StatusGun = Enumerable.Range (0, 7).Select (i => new GameObject ("Status" + i)).ToArray ();
		shop.StatusGun [6].SetActive (false);
		shop.BuGun = new GameObject ("BuyConfirm");
		shop.score = new GameObject ("Score").AddComponent<Text> ();
		shop.maincanvas = Canvas ("MainCanvas");
		shop.notEnoughscr = new GameObject ("NotEnough");
		shop.buy = Button ("BuyButton");
		shop.play = Button ("PlayButton");
		shop.sound_touch = new AudioClip { name = "touch" };
	}

	static void MadLevel () {
		// The settings below are written right after AddComponent, before any frame. Awake, which
		// runs on the first Step, therefore reads them.
		var manager = new GameObject ("_LevelManager").AddComponent<LevelManager> ();
		manager.EnableGOinCP = true;
		manager.NameOfGOinCP = "Light";
		// Touch sends this Collider as the OnTriggerEnter argument.
		new GameObject ("Player") { tag = "Player" }.AddComponent<Collider> ();
		AddCheckPoint ("CheckPoint1", new Vector3 (10, 0, 0));
		AddCheckPoint ("CheckPoint2", new Vector3 (20, 0, 0));
		var coin = new GameObject ("Coin").AddComponent<CollectableThing> ();
		// Coin and Gem together give 5000 + 4000 = 9000 score, and health changes by +20 - 5,
		// which LevelTests checks.
		coin.AmountOfScore = 5000;
		coin.AmountOfBonuses = 1;
		var gem = new GameObject ("Gem").AddComponent<CollectableThing> ();
		gem.AmountOfScore = 4000;
		gem.AmountOfAddHealth = 20;
		gem.AmountOfRemoveHealth = 5;
		gem.AmountOfAddMaxHealth = 10;
		gem.AmountOfAddLives = 1;
		// Two seconds is about twenty frames of Engine.frameSeconds.
		new GameObject ("Platform").AddComponent<CrashingPlatform> ().CrashAfter = 2;
	}

	static void AddCheckPoint (string name, Vector3 position) {
		var go = new GameObject (name);
		go.transform.position = position;
		go.AddComponent<AudioSource> ();
		go.AddComponent<CheckPoint> ().CheckPointSound = new AudioClip { name = "checkpoint" };
		// The child's name matches NameOfGOinCP above, and LevelTests looks the light up by that
		// name.
		var light = new GameObject ("Light");
		light.transform.parent = go.transform;
		light.AddComponent<Renderer> ();
	}

	static Canvas Canvas (string name) => new GameObject (name).AddComponent<Canvas> ();
	static Button Button (string name) => new GameObject (name).AddComponent<Button> ();
}
