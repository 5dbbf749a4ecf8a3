using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A farm vehicle's fuel, from 1 (full) to 0. It runs down only while the vehicle is driven; when
/// it is empty the gameplay is told that the vehicle is out of fuel.
/// </summary>
public class FuelConsumption : MonoBehaviour {

	public float fuel = 1f;
	public float consumptionPerSecond = 0.05f;
	public Slider FuelMeter;
	public GameObject GamePlayController;
	bool isConsuming;

	void StartComsumption(){
		isConsuming = true;
	}

	void StopComsumption(){
		isConsuming = false;
	}

	void Update () {
		if (isConsuming) {
			fuel -= consumptionPerSecond * Time.deltaTime;
			if (fuel <= 0) {
				fuel = 0;
				isConsuming = false;
				GamePlayController.SendMessage ("OutOfFuel");
			}
			FuelMeter.value = fuel;
		}
	}
}
