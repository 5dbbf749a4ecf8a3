using UnityEngine;

/// <summary>
/// Drives the selected vehicle: it moves along its facing while the race pedal is held, backwards
/// in reverse gear.
/// </summary>
public class RickShawController : MonoBehaviour {

	public float speed = 10f;
	bool isReverseGear;
	bool isRacePressed;

	void ToggleGear(){
		isReverseGear = !isReverseGear;
	}

	void RaceDidPressed(){
		isRacePressed = true;
	}

	void RaceDidUnPressed(){
		isRacePressed = false;
	}

	void Update () {
		if (isRacePressed) {
			float direction = isReverseGear ? -1f : 1f;
			transform.position = transform.position + transform.forward * (speed * direction * Time.deltaTime);
		}
	}
}
