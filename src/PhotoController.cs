/*
 * A photo spot: when the player enters it, time slows and a separate camera aimed at the player is
 * shown; Reset restores time, hides that camera, reveals the next spot or reports completion, and
 * counts the photo.
 */
using UnityEngine;

public class PhotoController : MonoBehaviour {

	public photoCameraHandle PCH;
	public GameObject camera;
	public GameObject MainCamera;
	public GameObject NextPhoto;
	public bool isFinal;
	public PhotosHander PH;
	public GameObject gameplay;

	// Use this for initialization
	void Start () {
		camera.SetActive (false);
	}
	
void OnTriggerEnter(Collider other){
	Debug.Log ("Colliding");
	if (other.CompareTag("Player")) {
		Debug.Log ("Colliding 2");
			Time.timeScale = 0.2f;
			PCH.playertrans = other.gameObject.transform;
			camera.SetActive(true);
				// Invoke runs on scaled time, so at 0.2 this 0.8 second wait lasts about 4 real
				// seconds.
				Invoke("Reset",0.8f);
		}
	}

	void Reset(){
		Time.timeScale = 1.0f;
		camera.SetActive (false);
		MainCamera.SetActive (true);
		Destroy (this.gameObject, 0.2f);
		if (NextPhoto) {
			NextPhoto.SetActive (true);
				}

		if (isFinal) {
			gameplay.SendMessage("JeepGameCompleted");	
				}
		PH.UpdateTargetCount ();
		}
}
