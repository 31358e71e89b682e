/*
 * Adds its configured score, bonus, health, max-health and lives amounts to LevelManager's static
 * totals when a Player-tagged collider enters, sends BonusCollected to the _LevelManager object,
 * then destroys itself so it is collected once.
 */
using UnityEngine;

public class CollectableThing : MonoBehaviour {

	public int AmountOfScore;
	public int AmountOfBonuses;
	public int AmountOfAddHealth;
	public int AmountOfRemoveHealth;
	public int AmountOfAddMaxHealth;
	public int AmountOfRemoveMaxHealth;
	public int AmountOfAddLives;

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			LevelManager.score += AmountOfScore;
			LevelManager.bonuses += AmountOfBonuses;
			LevelManager.playerMH += AmountOfAddMaxHealth;
			LevelManager.playerMH -= AmountOfRemoveMaxHealth;
			LevelManager.playerH += AmountOfAddHealth;
			LevelManager.playerH -= AmountOfRemoveHealth;
			LevelManager.lives += AmountOfAddLives;
			GameObject.Find("_LevelManager").SendMessage("BonusCollected");
			Destroy(gameObject);
		}
	}
}
