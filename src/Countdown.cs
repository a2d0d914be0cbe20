/*
 * Counts down from count seconds each time the object is enabled, showing whole seconds. When
 * under half a second remains, it shows GoText and starts the race Timer. It also makes the Player
 * rigidbody non-kinematic so physics moves it, then hides itself after disableTextTime.
 */
using UnityEngine;

public class Countdown : MonoBehaviour {

	public	float		count					= 4.0f;
	public	string		GoText					= "GO !!!";
	public	float		disableTextTime			= 2.0f;
	public	Timer		timer;

	float				timeLeft;
	bool				stopTimer;

	void OnEnable () {
		timeLeft		= count;
		stopTimer		= false;
	}
	
	void Update () {
		if (!stopTimer) {
			timeLeft	-= Time.deltaTime;
			
			if (timeLeft > 0.5f) {
				// The "0" format rounds, so 3.4 shows as 3 and 0.6 shows as 1.
				guiText.text	= timeLeft.ToString("0");
			} else {
				guiText.text	= GoText;
				stopTimer		= true;
				timer.StartTimer();

				GameObject	car	= GameObject.FindGameObjectWithTag("Player");
				car.rigidbody.isKinematic	= false;
				
				Invoke("DisableText", disableTextTime);
			}
		}
	}

	void DisableText () {
		gameObject.SetActive(false);
	}
}
