/*
 * Destroys this platform CrashAfter seconds after an object tagged Player enters its trigger.
 */
using UnityEngine;
using System.Collections;

public class CrashingPlatform : MonoBehaviour {

    public float CrashAfter; // Seconds to wait before the platform disappears

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Every Player entry starts a separate timer, and the first to expire removes the
            // platform.
            StartCoroutine(Des());
        }
    }

    IEnumerator Des()
    {
        yield return new WaitForSeconds(CrashAfter);
        Destroy(this.gameObject);
    }
}
