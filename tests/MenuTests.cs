/*
 * The tests press the main menu's handlers by SendMessage, each followed by one frame. They read
 * the results from printed lines, canvases, buttons, Time.timeScale, AudioListener.volume and
 * saved ints. Several asserts match consecutive printed lines, so they depend on the order in
 * which a handler prints.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {

	[Fact]
	public void Start_registers_the_menu_and_back_gives_a_working_one_again () {
		Load ("MainMenu");
		var first = mainmenu.instance;
		// Get reads the script on the active "MainMenu" object, so the registered instance must be
		// that very script.
		Assert.Same (Get<mainmenu> ("MainMenu"), first);
		Assert.False (Get<Canvas> ("RateWindow").enabled);
		Assert.False (Get<Canvas> ("ExitWindow").enabled);
		Assert.True (Active ("RemoveAdsButton"));
		// GameTest resets Unity Ads, and isReady is true only after Initialize, so this shows the
		// menu initialized it while starting.
		Assert.True (Advertisement.isReady ("rewardedVideo"));
		Send ("MainMenu", "exit");
		Send ("MainMenu", "back");
		// A different instance, equal to the script on the current MainMenu object, shows that
		// back rebuilt the scene instead of keeping the paused one.
		Assert.NotSame (first, mainmenu.instance);
		Assert.Same (Get<mainmenu> ("MainMenu"), mainmenu.instance);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Get<Canvas> ("RateWindow").enabled);
	}

	[Fact]
	public void Ads_off_hides_the_button_and_no_menu_or_shop_call_shows_an_ad () {
		// The flag is saved before Load so the menu sees it when it starts.
		PlayerPrefs.SetInt (allAds.Army_REMOVE_ADS, 1);
		Load ("MainMenu");
		Assert.False (Active ("RemoveAdsButton"));
		foreach (var method in new [] { "ratewind1", "rateUrl", "moregames", "watchVideo", "play" })
			Send ("MainMenu", method);
		// The "play" sent above loaded the shop, so a Shop object exists for these sends.
		Send ("Shop", "GunNext");
		Send ("Shop", "watchVideo");
		Assert.DoesNotContain ("ad:", Output);
		// The shop's watchVideo must not unlock slot 1, whose saved key is Gun0, when no video was
		// shown.
		Assert.Equal (0, PlayerPrefs.GetInt ("Gun0"));
	}

	[Fact]
	public void Play_shows_AppLovin_and_opens_the_shop () {
		Load ("MainMenu");
		Send ("MainMenu", "play");
		// The sound and the ad print before the line that Engine.Load prints for the new scene.
		Assert.Contains ("sound: touch\nad: AppLovin interstitial\nscene: InAppurchase", Output);
		Assert.True (Active ("Shop"));
	}

	[Fact]
	public void TriggerAudio_mutes_with_the_off_sprite_then_unmutes_with_on () {
		Load ("MainMenu");
		Send ("MainMenu", "triggerAudio");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal ("off", Get<Image> ("VolumeButton").sprite.name);
		Send ("MainMenu", "triggerAudio");
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal ("on", Get<Image> ("VolumeButton").sprite.name);
	}

	[Fact]
	public void Escape_shows_a_video_opens_the_rate_window_and_disables_the_buttons () {
		Load ("MainMenu");
		// lastKeys was empty after Load, so GetKeyDown sees Escape as newly pressed in this frame.
		Engine.Step (Engine.frameSeconds, KeyCode.Escape);
		Assert.Contains ("ad: Unity Ads rewardedVideo", Output);
		Assert.True (Get<Canvas> ("RateWindow").enabled);
		foreach (var button in new [] { "PlayButton", "MoreButton", "RateButton", "ExitButton" })
			Assert.False (Get<Button> (button).enabled);
	}

	[Fact]
	public void RateUrl_shows_the_video_and_opens_the_market_page () {
		Load ("MainMenu");
		Send ("MainMenu", "rateUrl");
		Assert.Contains ("ad: Unity Ads video\nopen URL: market://details?id=" + allAds.PACKAGE_NAME, Output);
	}

	[Fact]
	public void Moregames_shows_AdMob_then_Unity_Ads_once_none_is_loaded () {
		Load ("MainMenu");
		// The first call shows the loaded AdMob interstitial, and showing it clears its loaded
		// flag. The second call then falls back to the Unity Ads "video" zone.
		Send ("MainMenu", "moregames");
		Send ("MainMenu", "moregames");
		Assert.Contains ("ad: AdMob interstitial", Output);
		Assert.Contains ("ad: Unity Ads video\nopen URL: " + allAds.MORE_APPS_URL, Output);
	}

	[Fact]
	public void Exit_pauses_later_swaps_windows_no_restores_yes_quits () {
		Load ("MainMenu");
		Send ("MainMenu", "exit");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Get<Canvas> ("RateWindow").enabled);
		Assert.False (Get<Button> ("ExitButton").enabled);
		Send ("MainMenu", "later");
		Assert.False (Get<Canvas> ("RateWindow").enabled);
		Assert.True (Get<Canvas> ("ExitWindow").enabled);
		Send ("MainMenu", "Nopressed");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Get<Canvas> ("ExitWindow").enabled);
		Assert.True (Get<Button> ("ExitButton").enabled);
		Send ("MainMenu", "yespressed");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void WatchVideo_only_logs_a_skipped_video () {
		// The result is set before the video is shown, because the shown ad reports the value held
		// at that moment.
		Advertisement.result = ShowResult.Skipped;
		Load ("MainMenu");
		Send ("MainMenu", "watchVideo");
		Assert.Contains ("ad: Unity Ads rewardedVideo\nlog: Ad Skipped", Output);
	}
}
