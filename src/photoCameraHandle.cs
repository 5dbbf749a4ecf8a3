using UnityEngine;

public class photoCameraHandle : MonoBehaviour {
	[HideInInspector]
	public Transform playertrans;
	public GameObject flash;
	public GameObject gameplay;
		// Use this for initialization
	void Start () {
		// The photo is taken 0.2 s after this camera turns on.
		Invoke ("Captured", 0.2f);
		}
	
	void Captured(){
		flash.SetActive (true);
		gameplay.SendMessage ("TuKhichMeriPhoto");
		Debug.Log ("captured");
	}

		// Update is called once per frame
		void Update () {
				if (playertrans) {
						transform.LookAt (playertrans);
				}
		}
}
