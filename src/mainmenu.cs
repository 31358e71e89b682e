/*
 * Runs the main menu: its buttons load the InAppurchase scene, open store links and toggle global
 * sound. The exit button pauses time and leads through a rate window to an exit confirmation. Ads
 * run only when the PlayerPrefs value under allAds.Army_REMOVE_ADS is 0 or missing, and the static
 * instance exposes that adsOff value to inappurchase.watchVideo.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class mainmenu : MonoBehaviour {
		public Canvas exitwind;
		public Canvas ratewind;


		public Button playbtn;
		public Button morebtn;
		public Button ratebtn;
		public Button exitbtn;
		public Button volumeBtn;

		
		int totalscore;


	public AudioClip sound_touch;
	private AudioSource audio;
	private AudioClip defaultClip;

	public static mainmenu instance;

	public bool adsOff;

	public GameObject AdsBtn;

	void Start () {


		// Unity's == treats a destroyed object as null, so after the menu scene reloads, the new
		// object replaces the old one; a second live copy returns here with its fields left unset.
		if (instance == null)
			instance = this;
		
		else
			return;


		adsOff = PlayerPrefs.GetInt (allAds.Army_REMOVE_ADS) != 0;
		

		if (adsOff) {
			AdsBtn.SetActive(false);
		}

		
		if (!adsOff) {
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		}
		
		audio = GetComponent<AudioSource> ();
		audio.volume = 1.0f;
		defaultClip = audio.clip;

		exitwind = exitwind.GetComponent<Canvas>();
		ratewind = ratewind.GetComponent<Canvas>();

		// timeScale persists across scene loads, so this undoes a 0 left behind by exit.
		Time.timeScale = 1;

		volumeBtn = volumeBtn.GetComponent<Button> ();




		totalscore = PlayerPrefs.GetInt ("Totalscore");

		
		
		playbtn = playbtn.GetComponent<Button> ();
		morebtn = morebtn.GetComponent<Button> ();
		ratebtn = ratebtn.GetComponent<Button> ();
		exitbtn = exitbtn.GetComponent<Button> ();


		exitwind.enabled = false;
		ratewind.enabled = false;


		if(!adsOff){
			allAds.LoadAdsInterstitial ();

		}

	}

	void Play_ButtonClickSound() {

		AudioSource.PlayClipAtPoint (sound_touch, transform.position);

	}

		
	IEnumerator waitSeconds() {
		yield return new WaitForSeconds (0.1f);
		audio.clip = defaultClip;
		audio.loop = true;
		audio.Play ();
	}


	/// <summary>
	/// Any volume above 0 counts as on, and the button sprites are loaded from Resources under the
	/// names off and on.
	/// </summary>
	public void triggerAudio() {
		if (AudioListener.volume > 0) {
			AudioListener.volume = 0;
			volumeBtn.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("off");
		} else {
			AudioListener.volume = 1;
			volumeBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("on");
		}
		
	}

	public void play() {

		Play_ButtonClickSound ();
		
		if (!adsOff) {
			allAds.appLovinAd ();
		}

		Application.LoadLevel("InAppurchase");
		
	}

	public void ratewind1() {
		
		if (!adsOff) {
			ShowAd ("rewardedVideo");
		}

		ratewind.enabled = true;
		// The volume button is not disabled, so it stays usable while the window is open.
		playbtn.enabled = false;
		exitbtn.enabled = false;
		ratebtn.enabled = false;
		morebtn.enabled = false;
	
	}
		


	public void rateUrl() {
		
		Play_ButtonClickSound ();
		
		if (!adsOff) {
			allAds.unityAds ();
		}

		Application.OpenURL("market://details?id=" + allAds.PACKAGE_NAME);
		
	}
	
	public void moregames() {
		Play_ButtonClickSound ();
		
		if (!adsOff) {
			
			allAds.adMobIntWithUnity ();
		}

		Application.OpenURL(allAds.MORE_APPS_URL);

	}

	/// <summary>
	/// Pausing and opening the rate window come first; later then swaps it for the exit window,
	/// where yespressed quits and Nopressed undoes every change made here.
	/// </summary>
	public void exit() {
		Play_ButtonClickSound ();
		Time.timeScale = 0f;
		ratewind.enabled = true;
		playbtn.enabled = false;
		exitbtn.enabled = false;
		ratebtn.enabled = false;
		morebtn.enabled = false;
	}

	public void yespressed() {
		Play_ButtonClickSound ();
		// Application.Quit has no effect in the Unity editor.
		Application.Quit ();
	}
	
	public void Nopressed() {
		Play_ButtonClickSound ();
		Time.timeScale = 1;
		exitwind.enabled = false;
		ratewind.enabled = false;
		playbtn.enabled = true;
		exitbtn.enabled = true;
		ratebtn.enabled = true;
		morebtn.enabled = true;
	}

	public void back(){
		Play_ButtonClickSound ();
		Application.LoadLevel ("MainMenu");
	}

	public void later() {
		Play_ButtonClickSound ();
		ratewind.enabled = false;
		exitwind.enabled = true;
	}
	public void watchVideo(){
		Play_ButtonClickSound ();
		if (!adsOff) {
			ShowAd ("rewardedVideo");
		}
	}
	
	public void ShowAd(string zone ="rewardedVideo"){
		var options = new ShowOptions { resultCallback = AdCallbackHandler };
		if (Advertisement.isReady (zone))
		{
			Advertisement.Show (zone, options);
		}	
	}
	
	/// <summary>
	/// Results here are only logged; no reward is granted from the main menu.
	/// </summary>
	void AdCallbackHandler(ShowResult result){
		switch (result) {
			
		case ShowResult.Finished:
			break;
		case ShowResult.Skipped:
			Debug.Log("Ad Skipped");
			break;
		case ShowResult.Failed:
			Debug.Log("Ad failed");
			break;
		}
	}

	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
		
			// GetKeyDown is true only in the frame the key is pressed, so holding it opens the
			// window once.
			ratewind1();
		}
	}
}
