/*
 * The tests load MadLevel and drive it through its triggers: OnTriggerEnter is sent with the
 * Player's collider to a named object and frames are stepped. They then check the checkpoint
 * lights, the LevelManager statics, the saved TotalScore and which objects are still active.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {

	static bool Lit (string checkPoint) => GameObject.Find (checkPoint).transform.FindChild ("Light").gameObject.renderer.enabled;

	[Fact]
	public void The_checkpoint_entered_last_is_lit_and_the_one_before_goes_dark () {
		Load ("MadLevel");
		Assert.False (Lit ("CheckPoint1"));
		Touch ("CheckPoint1");
		Assert.Contains ("sound: checkpoint", Output);
		Assert.True (Lit ("CheckPoint1"));
		Touch ("CheckPoint2");
		Assert.False (Lit ("CheckPoint1"));
		Assert.True (Lit ("CheckPoint2"));
	}

	[Fact]
	public void Collectables_apply_their_amounts_save_the_score_and_are_gone () {
		PlayerPrefs.SetInt ("TotalScore", 1000);
		Load ("MadLevel");
		Touch ("Coin");
		Touch ("Gem");
		// GameTest zeroes the statics, so health is 0 + 20 - 5 = 15, max health 10 and lives 1.
		// The score is 5000 + 4000, and the saved total is 1000 + 9000.
		Assert.Equal ((9000, 1, 15, 10, 1), (LevelManager.score, LevelManager.bonuses, LevelManager.playerH, LevelManager.playerMH, LevelManager.lives));
		Assert.Equal (10000, PlayerPrefs.GetInt ("TotalScore"));
		Assert.False (Active ("Coin"));
		Assert.False (Active ("Gem"));
	}

	[Fact]
	public void The_platform_vanishes_CrashAfter_seconds_after_the_player_enters_not_before () {
		Load ("MadLevel");
		Touch ("Platform");
		// The frame inside Touch plus these 18 add about 1.9 s, which is under the 2 s CrashAfter
		// set in Scenes.
		for (int i = 0; i < 18; i++) Engine.Step ();
		Assert.True (Active ("Platform"));
		for (int i = 0; i < 3; i++) Engine.Step ();
		Assert.False (Active ("Platform"));
	}
}
