/*
 * Activates the first pickup and hides the rest at once, then one second later shows the timer and
 * target displays with "0 / N" for N child transforms.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectsHander : MonoBehaviour {
	public GameObject[] Objects;
	public GameObject ObjectTimer;
	public GameObject ObjectTarget;
		// Use this for initialization
		void Start () {

		// Until this delayed call runs, maxTargetCount stays 0, so an earlier pickup would read "1
		// / 0".
		Invoke("InitTargets",1.0f);

		InitObjects ();

				}
	
	void InitObjects(){
		for (int i = 0; i < Objects.Length; i++) {
			if(i == 0){
				Objects[i].SetActive(true);
			}
			else{
				Objects[i].SetActive(false);
				
			}
		}
		
	}

	private int currentTargetCount;
	private int maxTargetCount;
	public Text TargetText;
	void InitTargets(){
		ObjectTimer.SetActive(true);
		ObjectTarget.SetActive (true);
		maxTargetCount = this.transform.GetChildCount ();
		TargetText.text = currentTargetCount.ToString () + " / " + maxTargetCount.ToString ();
	}
	public void UpdateTargetCount(){
		currentTargetCount = currentTargetCount + 1;
		TargetText.text = currentTargetCount.ToString () + " / " + maxTargetCount.ToString ();
	}
}
