/*
 * Shows only the first checkpoint and keeps a "done / total" text, where total is the number of
 * child transforms at Start; three children give "0 / 3", and one UpdateTargetCount call gives "1
 * / 3".
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPointHander : MonoBehaviour {

	public GameObject[] CheckPoints;
	public GameObject CheckPointTarget;
	// Use this for initialization
	void Start () {
		InitTargets ();
		InitCheckPoints ();
	}

	void InitCheckPoints(){
		for (int i = 0; i < CheckPoints.Length; i++) {
			if(i == 0){
				CheckPoints[i].SetActive(true);
				Debug.Log("Checkpoint is true" + CheckPoints[i]);
			}
			else{
				CheckPoints[i].SetActive(false);
			}
		}
	}
	
	private int currentTargetCount;
	private int maxTargetCount;
	public Text TargetText;
	void InitTargets(){
		CheckPointTarget.SetActive(true);
		maxTargetCount = this.transform.GetChildCount ();
		Debug.Log("max target cont is"+maxTargetCount);
		TargetText.text = currentTargetCount.ToString () + " / " + maxTargetCount.ToString ();
	}
	public void UpdateTargetCount(){
		// Each call adds one, and the count is never capped at the total.
		currentTargetCount = currentTargetCount + 1;
		TargetText.text = currentTargetCount.ToString () + " / " + maxTargetCount.ToString ();
	}
}
