/*
 * Spinning pickup. When an object tagged Player enters its trigger, it plays a click sound, hides
 * its mesh and collider, and sends GoldFind to its parent. It deactivates itself once the clip has
 * finished.
 */
using UnityEngine;

public class CheckCube : MonoBehaviour {

	public	float		rotateSpeed					= 50.0f;
			string		clickSound					= "click_word";

	void Start () {
		gameObject.AddComponent<AudioSource>();
		GetComponent<AudioSource>().clip = Resources.Load(clickSound) as AudioClip;
	}

	void Update () {
		// A zero or negative rotateSpeed stops the spin.
		if (rotateSpeed > 0) {
			Rotate();
		}
	}

	void Rotate () {
		transform.Rotate(Vector3.up, rotateSpeed * Time.deltaTime);
	}

	/// <summary>
	/// Re-enabling the object restores the renderer and collider that a pickup hid.
	/// </summary>
	void OnEnable () {
		if (GetComponent<MeshRenderer>()) {
			GetComponent<MeshRenderer>().enabled	= true;
		}
		GetComponent<Collider>().enabled			= true;
	}

	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player") {
			GetComponent<AudioSource>().Play();
			if (GetComponent<MeshRenderer>()) {
				GetComponent<MeshRenderer>().enabled	= false;
			}
			// Turning the collider off at once prevents a second pickup while the sound plays.
			GetComponent<Collider>().enabled			= false;
			transform.parent.SendMessage("GoldFind");
			if (GetComponent<AudioSource>().clip) {
				// Deactivation waits for the clip's length because deactivating the object would
				// stop its AudioSource mid-sound.
				Invoke("Deactivate", GetComponent<AudioSource>().clip.length);
			} else {
				Deactivate();
			}
		}
	}

	void Deactivate () {
		gameObject.SetActive(false);
	}
}
