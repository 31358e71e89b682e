/*
 * The shop is opened through the menu's play handler and driven by SendMessage. GunNext and
 * GunBack move inappurchase.count, GunSelect, BuGun1, DNTBuGun and NO handle buying, and
 * watchVideo unlocks a slot according to the Unity Ads result. The tests check the saved
 * TotalScore and Gun ints, the score text and which objects are active. As these tests use it,
 * slot n is saved under "Gun" + (n - 1), and slot 0 shows play with nothing saved.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest {

	/// <summary>
	/// Going through play loads the shop as the game does, and the frame after Send starts the
	/// shop's scripts.
	/// </summary>
	static void OpenShop () {
		Load ("MainMenu");
		Send ("MainMenu", "play");
	}

	static void Next (int times) {
		// Each press runs its own frame.
		for (int i = 0; i < times; i++) Send ("Shop", "GunNext");
	}

	[Fact]
	public void Start_shows_the_saved_score_and_slot_0_with_play () {
		PlayerPrefs.SetInt ("TotalScore", 9000);
		OpenShop ();
		Assert.Equal ("9000", Get<Text> ("Score").text);
		Assert.True (Active ("Status0"));
		Assert.True (Active ("PlayButton"));
		Assert.False (Active ("BuyButton"));
	}

	[Fact]
	public void GunNext_and_GunBack_stay_in_slots_0_to_5_and_show_buy_or_play () {
		// With Gun1 saved, slot 2 shows play, while slot 1 with Gun0 unset shows buy.
		PlayerPrefs.SetInt ("Gun1", 1);
		OpenShop ();
		Next (1);
		Assert.True (Active ("BuyButton"));
		Assert.False (Active ("PlayButton"));
		Next (1);
		Assert.False (Active ("BuyButton"));
		Assert.True (Active ("PlayButton"));
		// Seven presses in all, yet count stops at 5. Seven GunBack presses from 5 then stop at 0.
		Next (5);
		Assert.Equal (5, inappurchase.count);
		for (int i = 0; i < 7; i++) Send ("Shop", "GunBack");
		Assert.Equal (0, inappurchase.count);
		Assert.True (Active ("PlayButton"));
	}

	[Fact]
	public void A_gun_bought_with_score_costs_its_price_and_is_still_bought_next_visit () {
		PlayerPrefs.SetInt ("TotalScore", 11000);
		OpenShop ();
		Next (2);
		Send ("Shop", "GunSelect");
		Assert.True (Active ("BuyConfirm"));
		Send ("Shop", "DNTBuGun");
		Assert.False (Active ("BuyConfirm"));
		Assert.True (Active ("BuyButton"));
		Send ("Shop", "GunSelect");
		Send ("Shop", "BuGun1");
		// 11000 - 1000 means slot 2 cost 10000.
		Assert.Equal (1000, PlayerPrefs.GetInt ("TotalScore"));
		Assert.Equal ("1000", Get<Text> ("Score").text);
		Assert.True (Active ("PlayButton"));
		// Loading the shop again rebuilds its objects, so only the saved Gun1 can make slot 2 show
		// play.
		Load ("InAppurchase");
		Next (2);
		Assert.True (Active ("PlayButton"));
		Assert.False (Active ("BuyButton"));
	}

	[Fact]
	public void Too_little_score_opens_the_not_enough_screen_until_NO () {
		// 7999 is below slot 1's price, so GunSelect opens NotEnough instead of BuyConfirm.
		PlayerPrefs.SetInt ("TotalScore", 7999);
		OpenShop ();
		Next (1);
		Send ("Shop", "GunSelect");
		Assert.True (Active ("NotEnough"));
		Assert.False (Active ("BuyConfirm"));
		Assert.False (Get<Canvas> ("MainCanvas").enabled);
		Send ("Shop", "NO");
		Assert.False (Active ("NotEnough"));
		Assert.True (Get<Canvas> ("MainCanvas").enabled);
		Assert.Equal (7999, PlayerPrefs.GetInt ("TotalScore"));
	}

	[Fact]
	public void A_finished_video_unlocks_the_slot_without_touching_the_score () {
		PlayerPrefs.SetInt ("TotalScore", 500);
		OpenShop ();
		Next (1);
		Send ("Shop", "watchVideo");
		// The finished video on slot 1 writes Gun0 and leaves the 500 score as it was.
		Assert.Equal (1, PlayerPrefs.GetInt ("Gun0"));
		Assert.Equal (500, PlayerPrefs.GetInt ("TotalScore"));
		Assert.True (Active ("PlayButton"));
		Assert.False (Active ("BuyButton"));
	}

	[Fact]
	public void A_skipped_video_on_slot_2_leaves_it_locked_with_buy () {
		Advertisement.result = ShowResult.Skipped;
		OpenShop ();
		Next (2);
		Send ("Shop", "watchVideo");
		Assert.Equal (0, PlayerPrefs.GetInt ("Gun1"));
		Assert.True (Active ("BuyButton"));
		Assert.False (Active ("PlayButton"));
	}

	[Fact]
	public void Playlevel_shows_Chartboost_and_loads_the_level () {
		OpenShop ();
		Send ("Shop", "playlevel");
		Assert.Contains ("ad: Chartboost interstitial", Output);
		Assert.True (Active ("_LevelManager"));
	}

	[Fact]
	public void Escape_goes_back_to_a_working_menu () {
		OpenShop ();
		Engine.Step (Engine.frameSeconds, KeyCode.Escape);
		Engine.Step ();
		Assert.Same (Get<mainmenu> ("MainMenu"), mainmenu.instance);
		Assert.False (Get<Canvas> ("RateWindow").enabled);
	}
}
