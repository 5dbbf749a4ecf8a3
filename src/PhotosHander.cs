/*
 * Shows only the first photo spot and keeps a "taken / total" text, where total is the number of
 * child transforms counted in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhotosHander : MonoBehaviour {
	public GameObject[] Photos;
	public GameObject PhotoTarget;
	// Use this for initialization
	void Start () {
		InitTargets ();
		InitPhotos ();
	}
	
	void InitPhotos(){
		for (int i = 0; i < Photos.Length; i++) {
			if(i == 0){
				Photos[i].SetActive(true);
			}
			else{
				Photos[i].SetActive(false);
			}
		}
	}
	
	private int currentTargetCount;
	private int maxTargetCount;
	public Text TargetText;
	void InitTargets(){
		PhotoTarget.SetActive(true);
		maxTargetCount = this.transform.GetChildCount ();
		TargetText.text = currentTargetCount.ToString () + " / " + maxTargetCount.ToString ();
	}
	/// <summary>
	/// Called once per finished photo; the count is never capped at the total.
	/// </summary>
	public void UpdateTargetCount(){
		currentTargetCount = currentTargetCount + 1;
		TargetText.text = currentTargetCount.ToString () + " / " + maxTargetCount.ToString ();
	}
}
