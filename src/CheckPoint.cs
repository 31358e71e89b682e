/*
 * Records the checkpoint that a Player-tagged collider enters in LevelManager.last_CP and plays a
 * sound; when enabled, a named child's renderer marks the active checkpoint.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {

	public AudioClip CheckPointSound;

	GameObject go;
	bool activeCP;

	void Start () {
		if (LevelManager.enableGOinCP) {
			go = transform.FindChild(LevelManager.GOinCPName).gameObject;
			go.renderer.enabled = false;
		}
	}
	void Update () {
		// Checkpoints are compared by position, so two placed at the same spot count as one.
		if (activeCP) if (LevelManager.last_CP.position != transform.position) {
			if (LevelManager.enableGOinCP) go.renderer.enabled = false;
			activeCP = false;
		}
	}

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player") {
			activeCP = true;
			LevelManager.last_CP = transform;
			audio.clip = CheckPointSound;
			audio.Play();
			if (LevelManager.enableGOinCP) go.renderer.enabled = true;
		}
	}
}
