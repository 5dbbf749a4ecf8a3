/*
 * Reskins the level to a green or snowy look chosen by the saved environment index. Start hides
 * both maps and both scenery roots, sets the static isGreenEnviorment flag from PlayerPrefs,
 * repaints every listed object with the matching material set, then shows the scenery root for
 * index 0 or 1. ChangeEnviorment can be called again after the flag changes to repaint the scene.
 */
using UnityEngine;

public class EnviormentSetting : MonoBehaviour {


	public Material SnowRoad;
	public Material SnowGround;
	public Material SnowTrees;
	public Material SnowRocks;
	public Material SnowHomes;
	public Material SnowWood;
	public Material SnowParkingArea;
	public Material SnowRoadEnd;


	public Material GreenRoad;
	public Material GreenGround;
	public Material GreenTrees;
	public Material GreenRocks;
	public Material GreenHomes;
	public Material GreenWood;
	public Material GreenParkingArea;
	public Material GreenRoadEnd;


	public GameObject[] Road;
	public GameObject[] Ground;
	public GameObject[] Trees;
	public GameObject[] Wood;
	public GameObject[] ParkingArea;
	public GameObject[] RoadEnd;
	public GameObject[] Rocks;
	public GameObject[] Homes;

	public GameObject GreenMap;
	public GameObject SnowMap;
		public GameObject BlackOut;

	/// <summary>
	/// Static, so its value is shared by every instance and stays set across scene loads until
	/// Start assigns it again.
	/// </summary>
	public static bool isGreenEnviorment;



	 public  GameObject Jungle,Snow;

	void Start () {

		Jungle.gameObject.SetActive(false);
		Snow.gameObject.SetActive(false);
		GreenMap.SetActive (false);
		SnowMap.SetActive (false);

		// Only index 0 counts as green; any other saved value gives the snow materials.
		isGreenEnviorment = PlayerPrefs.GetInt ("SelectedEnv") == 0;
		ChangeEnviorment ();





		// Unlike the material choice, the scenery roots are switched only for 0 and 1, so any
		// other index leaves both Jungle and Snow hidden.
		if(PlayerPrefs.GetInt ("SelectedEnv") == 0)
		{
			Jungle.gameObject.SetActive(true);
			Snow.gameObject.SetActive(false);	
		}
		else if (PlayerPrefs.GetInt ("SelectedEnv") == 1) 
		{
			Jungle.gameObject.SetActive(false);
			Snow.gameObject.SetActive(true);	
		}
	}
	

	public void ChangeEnviorment(){
			Debug.Log ("&&&&& " + isGreenEnviorment);
		BlackOut.SetActive (true);
		if (isGreenEnviorment)
			GreenEnviorment ();
		else
			SnowEnviorment ();
	}

	/// <summary>
	/// Each array is paired with one material; every entry must carry a Renderer, and empty arrays
	/// are skipped. The green map is shown and the snow map hidden last.
	/// </summary>
	void GreenEnviorment(){
		for (int i=0; i < Road.Length; i++) {
			Road[i].GetComponent<Renderer>().material = GreenRoad;
		}
		for (int j=0; j < Ground.Length; j++) {
			Ground[j].GetComponent<Renderer>().material = GreenGround;
		}
		for (int k=0; k < Trees.Length; k++) {
			Trees[k].GetComponent<Renderer>().material = GreenTrees;
		}
		for (int l=0; l < Wood.Length; l++) {
			Wood[l].GetComponent<Renderer>().material = GreenWood;
		}
		for (int m=0; m < ParkingArea.Length; m++) {
			ParkingArea[m].GetComponent<Renderer>().material = GreenParkingArea;
		}
		for (int n=0; n < RoadEnd.Length; n++) {
			RoadEnd[n].GetComponent<Renderer>().material = GreenRoadEnd;
		}
		for (int o=0; o < Rocks.Length; o++) {
			Rocks[o].GetComponent<Renderer>().material = GreenRocks;
		}
		for (int p=0; p < Homes.Length; p++) {
			Homes[p].GetComponent<Renderer>().material = GreenHomes;
		}

		GreenMap.SetActive (true);
		SnowMap.SetActive (false);

	}

	/// <summary>
	/// Mirror of GreenEnviorment using the snow materials, ending with the snow map shown.
	/// </summary>
	void SnowEnviorment(){
		for (int i=0; i < Road.Length; i++) {
			Road[i].GetComponent<Renderer>().material = SnowRoad;
		}
		for (int j=0; j < Ground.Length; j++) {
			Ground[j].GetComponent<Renderer>().material = SnowGround;
		}
		for (int k=0; k < Trees.Length; k++) {
			Trees[k].GetComponent<Renderer>().material = SnowTrees;
		}
		for (int l=0; l < Wood.Length; l++) {
			Wood[l].GetComponent<Renderer>().material = SnowWood;
		}
		for (int m=0; m < ParkingArea.Length; m++) {
			ParkingArea[m].GetComponent<Renderer>().material = SnowParkingArea;
		}
		for (int n=0; n < RoadEnd.Length; n++) {
			RoadEnd[n].GetComponent<Renderer>().material = SnowRoadEnd;
		}
		for (int o=0; o < Rocks.Length; o++) {
			Rocks[o].GetComponent<Renderer>().material = SnowRocks;
		}
		for (int p=0; p < Homes.Length; p++) {
			Homes[p].GetComponent<Renderer>().material = SnowHomes;
		}

		SnowMap.SetActive (true);
		GreenMap.SetActive (false);
	}
}
