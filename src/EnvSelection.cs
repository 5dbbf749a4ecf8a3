/*
 * Runs the environment selection panel: it shows the saved coin total, shows a lock on the first
 * environment until it is bought, stores the chosen environment index, and spends coins to unlock
 * it, all kept in PlayerPrefs across sessions.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnvSelection : MonoBehaviour {

	public static string levelName ;
	public GameObject LoadingSpin,BlackOut;

	int totalCoinsCount;
	public Text TotalCoins;
	public GameObject LockEnv1;
	// Use this for initialization
	void Start () {


		totalCoinsCount = PlayerPrefs.GetInt ("BusTotalCoins");
		TotalCoins.text = totalCoinsCount.ToString ();
	
		if(PlayerPrefs.GetInt ("LockEnv1") == 0)
		{	
			LockEnv1.transform.GetChild(0).gameObject.SetActive(true);
		}
		else
			LockEnv1.transform.GetChild(0).gameObject.SetActive(false);
	

	}

	public void SelectEnvNum(int envNum){
		PlayerPrefs.SetInt ("SelectedEnv", envNum);
	}

	public void SelectEnv(GameObject env){
		// An active first child marks the environment as still locked, so the click does nothing.
		if (env.transform.GetChild (0).gameObject.activeSelf) 
		{
		} 
		else
		{
			BlackOut.SetActive(true);
			LoadingSpin.SetActive(true);
			gameObject.SetActive(false);
				Debug.Log("Selected Env " + PlayerPrefs.GetInt("SelectedEnv"));
		}
	}
	public void PurchaseEnv1(int price)
	{
		// Coins are reread from PlayerPrefs; with 500 coins and a price of 300, 200 is saved and
		// shown, while a larger price changes nothing.
		totalCoinsCount = PlayerPrefs.GetInt ("BusTotalCoins");
		if (totalCoinsCount >= price) 
		{
			BlackOut.SetActive(true);
			LockEnv1.transform.GetChild(0).gameObject.SetActive(false);
			PlayerPrefs.SetInt("LockEnv1",1);
			int tot = totalCoinsCount - price;
			PlayerPrefs.SetInt ("BusTotalCoins", tot);
			TotalCoins.text = tot.ToString ();
		}
		else
		{

		}

	}


	public void Close()
	{

		BlackOut.SetActive(true);
		gameObject.SetActive(false);
	}


}
