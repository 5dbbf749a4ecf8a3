/*
 * Lets the on-foot character get into and out of a farm vehicle. Once a second, a repeating check
 * picks the first vehicle in array order within minDistanceFromVehicle and offers the select
 * button; VehicleSelection switches camera, controls and icons to it and tells the gameplay
 * controller and the vehicle, while VehicleDisSelection reverses these steps and puts the
 * character at the vehicle's exit point. While driving, the check is skipped, so the chosen
 * vehicle stays set for getting out.
 */
using UnityEngine;

public class FarmerController : MonoBehaviour {

	public GameObject[] vehicles;
	public GameObject HarvestIcon;
	public GameObject TractorIcon;
	public GameObject TractorTralliIcon;
	public GameObject selectedVehicle;
	public GameObject Maincamera;
	public GameObject Dude;
	public GameObject SelectButton;
	public GameObject DisSelectButton;

	public GameObject GamePlayController;
	public GameObject DriveController;
	public GameObject JoyStick;
	public GameObject TractorTralliMan;
	public GameObject HarvestMan;
	public GameObject TractorMan;
	public GameObject TractorFuel;
	public GameObject ThresherFuel;
	public GameObject TractorTralliFuel;

	public bool isTractorTralli;
	public bool isTractor;
	public bool isThresher;
	// Use this for initialization
	void Start () {
		isTractorTralli = false;
		isThresher = false;
		isTractor = false;
		HarvestIcon.SetActive (false);
		TractorIcon.SetActive (false);
		TractorTralliIcon.SetActive (false);
		TractorTralliMan.SetActive (false);
		HarvestMan.SetActive (false);
		TractorMan.SetActive (false);

		TractorFuel.SetActive (false);
		ThresherFuel.SetActive (false);
		TractorTralliFuel.SetActive (false);
		// Hands this object to the gameplay controller's initPlayerPosition handler before the
		// on-foot state is set up.
		GamePlayController.SendMessage("initPlayerPosition",this.gameObject);
		SelectButton.SetActive (false);
		DisSelectButton.SetActive (false);
		DriveController.SetActive (false);
		JoyStick.SetActive (true);
		Init ();
	}

	void Init(){
		selectedVehicle = null;
		Maincamera.SetActive (false);
		Dude.SetActive (true);
		// Polls once per second, starting one second in, rather than every frame.
		InvokeRepeating ("VehicleUpdate",1.0f,1.0f);

	}

	void CalculateDistance(){
		if (!isDudeDriver) {
			// The first vehicle in range wins, not the nearest: with vehicles at 12, 8 and 5 units
			// and a range of 10, index 0 clears the selection and index 1 is taken before index 2
			// is checked. Null entries are skipped.
			for (int i=0; i<vehicles.Length; i++) {
				if (vehicles [i]) {
					float dist = Vector3.Distance (vehicles [i].transform.position, this.transform.position);

					if (dist <= minDistanceFromVehicle) {
						selectedVehicle = vehicles [i];
						SelectButton.SetActive (true);
						break;
					} else {
						selectedVehicle = null;
						SelectButton.SetActive (false);
					}
				}
			}
		}
	}
	public float minDistanceFromVehicle = 10.0f; 
	void VehicleUpdate(){
		CalculateDistance ();
	}
	private bool isDudeDriver;
	public void VehicleSelection(){
		DriveController.SetActive (true);
		SelectButton.SetActive (false);
		DisSelectButton.SetActive (true);
		JoyStick.SetActive (false);
		// The index in vehicles picks the HUD set: 0 the tractor-trolley set, 1 the harvester set,
		// 2 the tractor set, and later indices none. The camera and character switch happens even
		// with nothing selected.
		if (selectedVehicle) {
			for (int i=0; i < vehicles.Length; i++) {
				if (vehicles [i] == selectedVehicle) {
					Debug.Log ("vehicle at index " + i);
					GamePlayController.SendMessage ("SelectingVehicle", i);
					isDudeDriver = true;
					selectedVehicle.SendMessage ("StartComsumption");
					if (i == 0) {
						TractorTralliIcon.SetActive (true);
								TractorTralliMan.SetActive (true);
								TractorTralliFuel.SetActive (true);
								isTractorTralli = true;
							} else if (i == 1) {
						HarvestIcon.SetActive (true);
								HarvestMan.SetActive (true);
								ThresherFuel.SetActive (true);
								isThresher = true;
							} else if (i == 2) {
						TractorIcon.SetActive (true);		
								TractorMan.SetActive (true);
								TractorFuel.SetActive (true);
								isTractor = true;
							}
				}
			}
		} else {
			Debug.Log ("No Vehicle Selected ........");
		}
		Maincamera.SetActive (true);
				Dude.SetActive (false);
	}

	public void VehicleDisSelection(){
		// Uses the vehicle chosen at selection, whose first child marks where the character is
		// placed; every icon, driver and fuel display is then hidden and the flags cleared.
		selectedVehicle.SendMessage ("StopComsumption");
		Maincamera.SetActive (false);
		Dude.SetActive (true);
		Dude.transform.position = selectedVehicle.transform.GetChild (0).transform.position;	
		Debug.Log (" selectedVehicle " + selectedVehicle.name + " getoutpos " + selectedVehicle.transform.GetChild (0).gameObject.name);
		isDudeDriver = false;
		DisSelectButton.SetActive (false);
		DriveController.SetActive (false);
		JoyStick.SetActive (true);

		if (HarvestIcon.activeSelf) {
			HarvestIcon.SetActive (false);
		}
		if (TractorIcon.activeSelf) {
			TractorIcon.SetActive (false);
		}	
		if (TractorTralliIcon.activeSelf) {
			TractorTralliIcon.SetActive (false);
		}
		if (TractorTralliMan.activeSelf) {
			TractorTralliMan.SetActive (false);
		}
		if (HarvestMan.activeSelf) {
			HarvestMan.SetActive (false);
		}
		if (TractorMan.activeSelf) {
			TractorMan.SetActive (false);
		}
		isTractorTralli = false;
		isThresher = false;
		isTractor = false;
		TractorFuel.SetActive (false);
		ThresherFuel.SetActive (false);
		TractorTralliFuel.SetActive (false);
	}
}
