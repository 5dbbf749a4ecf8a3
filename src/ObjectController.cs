/*
 * One pickup in a chain: when the player enters its trigger, it turns on its sound, reports
 * completion if final or else reveals the next object, adds one to the handler's count and removes
 * itself 0.3 seconds later.
 */
using UnityEngine;

public class ObjectController : MonoBehaviour {

	public GameObject NextObject;
	public GameObject TruckGamePlayHandler;
	public bool isFinalObj;
	public ObjectsHander objHandler;
	public AudioSource CheckSound;

		// Use this for initialization
	void Start () {
				CheckSound.gameObject.SetActive (false);
				}

	void OnTriggerEnter(Collider other){
		if (other.CompareTag("Player")) {CheckSound.gameObject.SetActive (true);
			
			if(isFinalObj){

				TruckGamePlayHandler.SendMessage("JeepGameCompleted");
			}else{
				if(NextObject){
				NextObject.SetActive(true);
			Debug.Log("NextObject " + NextObject.name);	
				}
			}
			objHandler.UpdateTargetCount();
			Destroy(this.gameObject,0.3f);
		}
	}
}
