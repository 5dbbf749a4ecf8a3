using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level timer under a target panel: StartTimer counts the level's time down on scaled time,
/// shows it, and at zero tells the gameplay that the time is up.
/// </summary>
public class TargetTimer : MonoBehaviour {

	public Text TimeText;
	public GameObject GamePlay;
	float timeLeft;
	bool isRunning;

	void StartTimer(float time){
		timeLeft = time;
		isRunning = true;
	}

	void Update () {
		if (isRunning) {
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0) {
				timeLeft = 0;
				isRunning = false;
				GamePlay.SendMessage ("TimesUp");
			}
			TimeText.text = ((int)timeLeft).ToString ();
		}
	}
}
