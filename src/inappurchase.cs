/*
 * Drives a weapon shop screen that steps through guns with Next and Back and shows a Buy or Play
 * button for the gun in view. A gun is unlocked either by spending saved score or by watching a
 * rewarded Unity Ads video. Ownership and score live in PlayerPrefs under the keys Gun0 to Gun5
 * and TotalScore, and are cached in fields that each purchase path writes and then reads back. The
 * shared index count picks the gun: count N maps to Gun[N], StatusGun[N] and the key Gun(N-1).
 * GunSelect checks the price and opens either the BuGun confirmation panel, which BuGun1 confirms
 * and DNTBuGun cancels, or the not-enough screen, which ifVideoWatched and NO both close.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class inappurchase : MonoBehaviour {

	public GameObject[] Gun;


	public GameObject[] StatusGun;
	public GameObject BuGun;

	public Text score;

	public Canvas maincanvas;

	public GameObject notEnoughscr;
	public Button buy;
	public Button play;


	string Gun0, Gun1, Gun2, Gun3, Gun4, Gun5;
	/// <summary>
	/// Ownership flags cached from PlayerPrefs: 1 means owned, and a missing key reads as 0, so
	/// every gun starts out unowned.
	/// </summary>
	int purchasedGun0, purchasedGun1, purchasedGun2, purchasedGun3, purchasedGun4, purchasedGun5;


	public AudioClip sound_touch;
	private AudioSource audio;
	private AudioClip defaultClip;

	/// <summary>
	/// Cached TotalScore; BuGun1 and both video handlers re-read it from PlayerPrefs first, while
	/// GunSelect uses this cached value.
	/// </summary>
	int scorecount;

	/// <summary>
	/// Static, so it outlives this object; Start resets it to 0 to match p, an instance field that
	/// starts at 0, because a value kept from an earlier visit would leave the two out of step.
	/// </summary>
	public static int count = 0;

	/// <summary>
	/// p is the step position: GunNext raises it to at most 5 and GunBack lowers it to no less than
	/// 0.
	/// </summary>
	int p, q;
	// Use this for initialization
	void Start () {

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");

		audio = GetComponent<AudioSource> ();
		audio.volume = 1.0f;
		defaultClip = audio.clip;

		buy = buy.GetComponent<Button> ();

		maincanvas = maincanvas.GetComponent<Canvas>();

		BuGun.SetActive (false);

		notEnoughscr.SetActive (false);
		scorecount = PlayerPrefs.GetInt ("TotalScore");
		score.text = scorecount.ToString();

		purchasedGun0 = PlayerPrefs.GetInt ("Gun0");
		purchasedGun1 = PlayerPrefs.GetInt ("Gun1");
		purchasedGun2 = PlayerPrefs.GetInt ("Gun2");
		purchasedGun3 = PlayerPrefs.GetInt ("Gun3");
		purchasedGun4 = PlayerPrefs.GetInt ("Gun4");
		purchasedGun5 = PlayerPrefs.GetInt ("Gun5");

		score.text = scorecount.ToString();

		// Needs at least six entries in Gun and StatusGun. The count 5 branch of GunBack and the
		// count 6 branch of GunNext also touch StatusGun[6].
		for (int i = 0; i <= 5; i++) {
			Gun[i].SetActive (true);
			StatusGun[i].SetActive (false);
		}

	

		// Of the six status objects hidden above, only the first is shown again, matching count 0.
		StatusGun [0].SetActive (true);


		count = 0;

		play.gameObject.SetActive (true);
		buy.gameObject.SetActive (false);

			

	}
	void Update(){
		// Escape, which also covers the Android back button, returns to the MainMenu scene.
		if(Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel("MainMenu");
		}
	}

	/// <summary>
	/// PlayClipAtPoint plays on a temporary audio source that it creates and removes, so the click
	/// never replaces the clip on this object's own AudioSource.
	/// </summary>
	void Play_ButtonClickSound() {
		AudioSource.PlayClipAtPoint (sound_touch, transform.position);
	}

	IEnumerator waitSeconds() {
		yield return new WaitForSeconds (0.1f);
		audio.clip = defaultClip;
		audio.loop = true;
		audio.Play ();
	}

	public void GunNext(){
	Play_ButtonClickSound ();
		// Since 0 is already below 5, the guard amounts to p < 5: p rises to at most 5, and
		// further presses do nothing.
		if (p <5 || p == 0)
		{p++;
		q = p - 1;
		// Example from Start: p 0 and count 0 become 1 and 1, so the branches below check the Gun0
		// flag and, if it is 0, move the marker from StatusGun[0] to StatusGun[1] and show Buy.
		count++;

		if (count == 1 && purchasedGun0 == 0) {
			StatusGun [0].SetActive (false);
			StatusGun [1].SetActive (true);
			buy.gameObject.SetActive (true);
			play.gameObject.SetActive (false);
			
		} else if (count == 1 && purchasedGun0 == 1) {
			// An owned gun only swaps Buy for Play; the status objects are left as they are.
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
		}
		
		 if (count == 2 && purchasedGun1 == 0) {
			StatusGun [1].SetActive (false);
			StatusGun [2].SetActive (true);
			Debug.Log (count);
			buy.gameObject.SetActive (true);
			play.gameObject.SetActive (false);
		} else if (count == 2 && purchasedGun1 == 1) {
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
		}
		
		if (count == 3 && purchasedGun2 == 0) {
			StatusGun [2].SetActive (false);
			StatusGun [3].SetActive (true);
			Debug.Log (count);
			buy.gameObject.SetActive (true);
			play.gameObject.SetActive (false);		
		} else if (count == 3 && purchasedGun2 == 1) {
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
		}
		else if (count == 4 && purchasedGun3 == 0) {
			StatusGun [3].SetActive (false);
			StatusGun [4].SetActive (true);
			Debug.Log (count);
			buy.gameObject.SetActive (true);
			play.gameObject.SetActive (false);
		} else if (count == 4 && purchasedGun3 == 1) {
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
		}
		
		if (count == 5 && purchasedGun4 == 0) {
			StatusGun [4].SetActive (false);
			StatusGun [5].SetActive (true);
			Debug.Log (count);
			buy.gameObject.SetActive (true);
			play.gameObject.SetActive (false);
		}else if (count == 5 && purchasedGun4 == 1) {
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
		}
		if (count == 6 && purchasedGun5 == 0) {
			StatusGun [5].SetActive (false);
			StatusGun [6].SetActive (true);
			buy.gameObject.SetActive (true);
			play.gameObject.SetActive (false);
		}else if (count == 6 && purchasedGun5 == 1) {
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
		}

		Gun[p].SetActive(true);
		}
	}

	public void GunBack(){
		Play_ButtonClickSound ();
		// Nothing happens at p 0, so count cannot go below 0 from here.
		if (p > 0)
		{p--;
			q = p + 1;
			count--;
			// Returning to count 0 needs no flag check: StatusGun[1] is hidden, StatusGun[0] is
			// shown and Play is offered.
			if(count == 0){
				StatusGun [1].SetActive (false);
				StatusGun [0].SetActive (true);
				buy.gameObject.SetActive (false);
				play.gameObject.SetActive (true);
				
			}else if(count == 1 && purchasedGun0 == 0){
				// For an unowned gun the marker moves down one step; for example, going from count
				// 3 to 2 with Gun1 at 0 hides StatusGun[3] and shows StatusGun[2].
				StatusGun [2].SetActive (false);
				StatusGun [1].SetActive (true);
				buy.gameObject.SetActive (true);
				play.gameObject.SetActive (false);
				
			}else if(count == 1 && purchasedGun0 == 1){
				buy.gameObject.SetActive (false);
				play.gameObject.SetActive (true);
			}
			
			if(count == 2 && purchasedGun1 == 0){
				StatusGun [3].SetActive (false);
				StatusGun [2].SetActive (true);
				buy.gameObject.SetActive (true);
				play.gameObject.SetActive (false);
				
			}else if(count == 2 && purchasedGun1 == 1){
				buy.gameObject.SetActive (false);
				play.gameObject.SetActive (true);
			}
			else if(count == 3 && purchasedGun2 == 0){
				StatusGun [4].SetActive (false);
				StatusGun [3].SetActive (true);
				buy.gameObject.SetActive (true);
				play.gameObject.SetActive (false);
				
			}else if(count == 3 && purchasedGun2 == 1){
				buy.gameObject.SetActive (false);
				play.gameObject.SetActive (true);
			}
			
			if(count == 4 && purchasedGun3 == 0){
				StatusGun [5].SetActive (false);
				StatusGun [4].SetActive (true);
				buy.gameObject.SetActive (true);
				play.gameObject.SetActive (false);				
			}else if(count == 4 && purchasedGun3 == 1){
				buy.gameObject.SetActive (false);
				play.gameObject.SetActive (true);
			}
			
			if(count == 5 && purchasedGun4 == 0){
				StatusGun [6].SetActive (false);
				StatusGun [5].SetActive (true);
				buy.gameObject.SetActive (true);
				play.gameObject.SetActive (false);
				
			}else if(count == 5 && purchasedGun4 == 1){
				buy.gameObject.SetActive (false);
				play.gameObject.SetActive (true);
			}
			
			
			Gun[p].SetActive(true);
		}
	}

	/// <summary>
	/// Prices rise by 2000 per step: count 1 needs 8000, count 2 needs 10000, and so on up to 16000
	/// at count 5. With 9000 points, count 1 opens the BuGun panel but count 2 does not. Any count
	/// outside 1 to 5 also ends in the else branch, which shows the not-enough screen and disables
	/// the main canvas.
	/// </summary>
	public void GunSelect(){
		
		Play_ButtonClickSound ();
			
			
			Gun[count].SetActive(true);
			buy.gameObject.SetActive(false);

			Debug.Log (count);
			Debug.Log (scorecount);
			// scorecount is the value cached by Start or by the last purchase; it is not re-read
			// from PlayerPrefs here.
			if (count == 1 && scorecount >= 8000) {

				{
					Debug.Log (scorecount);
					buy.gameObject.SetActive (false);
					BuGun.SetActive(true);


				}
			} else if (count == 2  && scorecount >= 10000) {


				buy.gameObject.SetActive (false);
				BuGun.SetActive (true);
			} else if (count == 3&& scorecount >= 12000 ) {

				buy.gameObject.SetActive (false);
				BuGun.SetActive (true);
			} else if (count == 4 && scorecount >= 14000 ) {

				buy.gameObject.SetActive (false);
				BuGun.SetActive (true);
			} else if (count == 5  && scorecount >= 16000 ) {

				
				buy.gameObject.SetActive (false);
				BuGun.SetActive(true);
			} else {
			
				notEnoughscr.SetActive (true);
				maincanvas.enabled = false;
			}
	}
	/// <summary>
	/// Confirms the purchase offered by GunSelect. The price for count is subtracted without being
	/// checked again, so GunSelect's score check must come first. Example: a total of 9000 at count
	/// 1 is saved as 1000, and the Gun0 flag is saved as 1.
	/// </summary>
	public void BuGun1(){
		Play_ButtonClickSound ();
		scorecount = PlayerPrefs.GetInt ("TotalScore");
		purchasedGun0 = PlayerPrefs.GetInt ("Gun0");



		BuGun.SetActive (false);
		if (count == 1 ) {
			// Each branch writes the flag and the score, then reads them back so that the cached
			// fields and the label match what was saved.
			PlayerPrefs.SetInt ("Gun0", 1);
			purchasedGun0 = PlayerPrefs.GetInt ("Gun0");
			PlayerPrefs.SetInt ("TotalScore", scorecount -8000);
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
			Gun [count].SetActive (true);
		} 
		if (count == 2 ) {
			PlayerPrefs.SetInt ("Gun1", 1);
			purchasedGun1 = PlayerPrefs.GetInt ("Gun1");
			PlayerPrefs.SetInt ("TotalScore", scorecount - 10000);
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
			Gun [count].SetActive (true);
		} 
		if (count == 3 ) {
			PlayerPrefs.SetInt ("Gun2", 1);
			purchasedGun2 = PlayerPrefs.GetInt ("Gun2");
			PlayerPrefs.SetInt ("TotalScore", scorecount - 12000);
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
			Gun [count].SetActive (true);
		}
		if (count == 4) { 
			PlayerPrefs.SetInt ("Gun3", 1);
			purchasedGun3 = PlayerPrefs.GetInt ("Gun3");
			PlayerPrefs.SetInt ("TotalScore", scorecount - 14000);
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
			Gun [count].SetActive (true);
		} 
		if (count == 5 ) {
			PlayerPrefs.SetInt ("Gun4", 1);
			purchasedGun4 = PlayerPrefs.GetInt ("Gun4");
			PlayerPrefs.SetInt ("TotalScore", scorecount - 16000);
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
			Gun [count].SetActive (true);
		} 
	}
	/// <summary>
	/// Reward for a finished video: marks the gun at count as owned without touching the score, and
	/// also covers count 6 (Gun5), which has no score price in GunSelect.
	/// </summary>
	public void ifVideoWatched(){
		Play_ButtonClickSound ();
		scorecount = PlayerPrefs.GetInt ("TotalScore");
		// Closing the not-enough screen and re-enabling the canvas undoes what GunSelect's else
		// branch did.
		notEnoughscr.SetActive (false);
		maincanvas.enabled = true;

		purchasedGun0 = PlayerPrefs.GetInt ("Gun0");
		if (count == 1) {
			PlayerPrefs.SetInt ("Gun0", 1);
			
			purchasedGun0 = PlayerPrefs.GetInt ("Gun0");
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString ();
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
			Gun [count].SetActive (true);
		} 

		if (count == 2) {
			PlayerPrefs.SetInt ("Gun1", 1);
			
			purchasedGun1 = PlayerPrefs.GetInt ("Gun1");
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString ();
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
			Gun [count].SetActive (true);
		} 
		if (count == 3) {
			PlayerPrefs.SetInt ("Gun2", 1);
			
			purchasedGun2 = PlayerPrefs.GetInt ("Gun2");
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString ();
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
			Gun [count].SetActive (true);
		}
		if (count == 4) {
			PlayerPrefs.SetInt ("Gun3", 1);
			
			purchasedGun3 = PlayerPrefs.GetInt ("Gun3");
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString ();
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
			Gun [count].SetActive (true);
		} 
		if (count == 5) {
			PlayerPrefs.SetInt ("Gun4", 1);
			
			purchasedGun4 = PlayerPrefs.GetInt ("Gun4");
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString ();
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
			Gun [count].SetActive (true);
		} 
		if (count == 6) {
			PlayerPrefs.SetInt ("Gun5", 1);
			
			purchasedGun5 = PlayerPrefs.GetInt ("Gun5");
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString ();
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
			Gun [count].SetActive (true);
		} 
	}

	
	/// <summary>
	/// Runs when the video is skipped or fails: the flag for count is written as 0 and Buy is shown
	/// again, while the score stays unchanged.
	/// </summary>
	public void ifVideoNotWatched(){
		Play_ButtonClickSound ();
		scorecount = PlayerPrefs.GetInt ("TotalScore");
		purchasedGun0 = PlayerPrefs.GetInt ("Gun0");
		
		BuGun.SetActive (false);
		if (count == 1 ) {
			PlayerPrefs.SetInt ("Gun0", 0);
			purchasedGun0 = PlayerPrefs.GetInt ("Gun0");
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive (true);
			play.gameObject.SetActive (false);
			Gun [count].SetActive (true);
		} 
		if (count == 2 ) {
			PlayerPrefs.SetInt ("Gun1", 0);
			purchasedGun1 = PlayerPrefs.GetInt ("Gun1");
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive (true);
			play.gameObject.SetActive (false);
			Gun [count].SetActive (true);
		} 
		if (count == 3 ) {
			PlayerPrefs.SetInt ("Gun2", 0);
			purchasedGun2 = PlayerPrefs.GetInt ("Gun2");
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive (true);
			play.gameObject.SetActive (false);
			Gun [count].SetActive (true);
		}
		if (count == 4) { 
			PlayerPrefs.SetInt ("Gun3", 0);
			purchasedGun3 = PlayerPrefs.GetInt ("Gun3");
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive (true);
			play.gameObject.SetActive (false);
			Gun [count].SetActive (true);
		} 
		if (count == 5 ) {
			PlayerPrefs.SetInt ("Gun4", 0);
			purchasedGun4 = PlayerPrefs.GetInt ("Gun4");
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive (true);
			play.gameObject.SetActive (false);
			Gun [count].SetActive (true);
		} 
		if (count == 6 ) {
			PlayerPrefs.SetInt ("Gun5", 0);
			purchasedGun5 = PlayerPrefs.GetInt ("Gun5");
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive (true);
			play.gameObject.SetActive (false);
			Gun [count].SetActive (true);
		} 
	}

	/// <summary>
	/// Reads adsOff through the static mainmenu.instance, so the main menu's Start must have run
	/// earlier; when ads are off, the button does nothing.
	/// </summary>
	public void watchVideo(){
		Play_ButtonClickSound ();
		if (!mainmenu.instance.adsOff) {
			ShowAd ("rewardedVideo");
		}
	}

	/// <summary>
	/// If the zone is not ready, no ad is shown and no callback follows, so neither ifVideoWatched
	/// nor ifVideoNotWatched runs and the screen stays as it was.
	/// </summary>
	public void ShowAd(string zone ="rewardedVideo"){
		var options = new ShowOptions { resultCallback = AdCallbackHandler };
		if (Advertisement.isReady (zone))
		{
			Advertisement.Show (zone, options);
		}	
	}
	
	/// <summary>
	/// Finished grants the gun, while Skipped and Failed both go to ifVideoNotWatched, so only a
	/// full view unlocks anything.
	/// </summary>
	void AdCallbackHandler(ShowResult result){
		switch (result) {
			
		case ShowResult.Finished:
			ifVideoWatched();
			break;
		case ShowResult.Skipped:
			Debug.Log("Ad Skipped");
			ifVideoNotWatched();
			break;
		case ShowResult.Failed:
			Debug.Log("Ad failed");
			ifVideoNotWatched();
			break;
		}
	}
	/// <summary>
	/// Cancels the BuGun panel opened by GunSelect: nothing is saved, and Buy is shown again.
	/// </summary>
	public void DNTBuGun(){
		Play_ButtonClickSound ();
		Gun[count].SetActive(true);
		buy.gameObject.SetActive(true);
		BuGun.SetActive (false);
	}
	/// <summary>
	/// Closes the not-enough-score screen and restores the main canvas hidden by GunSelect's else
	/// branch.
	/// </summary>
	public void NO(){
		
		Play_ButtonClickSound ();
		notEnoughscr.SetActive (false);
		Gun[count].SetActive(true);
		buy.gameObject.SetActive(true);
		maincanvas.enabled = true;
		
	}


	/// <summary>
	/// Calls a static method of allAds, then loads the scene named MadLevel; count is static, so it
	/// can still be read after the scene change.
	/// </summary>
	public void playlevel(){
		Play_ButtonClickSound ();
		allAds.chartboostAdsInter ();
		Application.LoadLevel("MadLevel");
	}
}
