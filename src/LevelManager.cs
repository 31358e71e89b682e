using UnityEngine;

/// <summary>
/// The level's manager, on the "_LevelManager" object. It holds what the checkpoints and collectables
/// read and change, and saves the level's score into "TotalScore", which the shop shows and spends.
/// </summary>
public class LevelManager : MonoBehaviour {

	// Inspector settings, copied into the statics in Awake, before CheckPoint.Start reads them.
	public bool EnableGOinCP;
	public string NameOfGOinCP;

	public static bool enableGOinCP;
	public static string GOinCPName;
	public static Transform last_CP;

	public static int score, bonuses, playerH, playerMH, lives;

	int totalScoreAtStart;

	void Awake () {
		enableGOinCP = EnableGOinCP;
		GOinCPName = NameOfGOinCP;
		score = 0;
		totalScoreAtStart = PlayerPrefs.GetInt ("TotalScore");
	}

	/// <summary>Sent by CollectableThing after it applied its amounts.</summary>
	void BonusCollected () {
		PlayerPrefs.SetInt ("TotalScore", totalScoreAtStart + score);
	}
}
