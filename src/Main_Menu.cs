/*
 * Drives the main menu: Start hides every sub-panel, hides the remove-ads button once that
 * purchase is saved, and shows the saved coin total. Button handlers open the play, settings,
 * environment and exit panels, store the free-mode flag, open store pages, and pass coin and ad
 * purchases to the IAPManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Main_Menu : MonoBehaviour {

	
	public GameObject EnvSelection;
	public GameObject LevelSelection;
	public GameObject blackOut;
	public GameObject Loading;
	public Text TotalCoins;

	public GameObject SettingController;

	public GameObject EnvironmentSelection;
	public GameObject GameSounds;
	public GameObject CarSelection3Type;
	public GameObject RemoveAdsButton;
	int Count;

	public GameObject CoinsImageOnOff;
	public GameObject Mainmenu;
	public IAPManager iap;

	public GameObject Exit_panel;

	void Start () {
		if (Mainmenu != null) {
						Mainmenu.gameObject.SetActive (true);
				}
		if (PlayerPrefs.GetInt ("RemoveAds") == 1) {
				RemoveAdsButton.gameObject.SetActive (false);
		}

		if (CoinsImageOnOff != null) {
						CoinsImageOnOff.gameObject.SetActive (false);
				}
		EnvironmentSelection.SetActive (false);
		SettingController.SetActive (false);
		EnvSelection.SetActive (false);
		LevelSelection.SetActive (false);
		int totalScore = PlayerPrefs.GetInt ("BusTotalCoins");
		TotalCoins.text = totalScore.ToString ();



	}

	void FinishLoading()
	{
		Loading.SetActive (false);
	}

	void OnEnable () 
	{

	}

	public void Exit()
	{

		Exit_panel.SetActive (true);

	}

	public void Yes()
	{

		Application.Quit();

	}

	public void No()
	{

		Exit_panel.SetActive(false);

	}

	//...............................for Selecting Environments...................//
	public void EnvSelectionButtonOnClick()
	{
				EnvironmentSelection.SetActive (true);
	}


	/// <summary>
	/// PlayClick writes FreeMode 0, so the 1 must be written after it for free mode to stick.
	/// </summary>
	public void FreeClick(){
		PlayClick ();
		PlayerPrefs.SetInt ("FreeMode", 1);
	}
	
	public void PlayClick(){
		PlayerPrefs.SetInt ("FreeMode", 0);
		CarSelection3Type.gameObject.SetActive (true);
		Mainmenu.gameObject.SetActive (false);
		blackOut.SetActive (true);
	}

	public void SettingClick(){
		SettingController.SetActive (true);
		blackOut.SetActive (true);
	}

	public void MoreAppsClick(){
		GameSounds.SendMessage("ButtonClick");
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

	public void RateUs(){
		GameSounds.SendMessage("ButtonClick");
		// Opens the store listing for this app, found by its application identifier.
		Application.OpenURL("market://details?id=" + Application.identifier);
		
	}

	public void RemoveAdsNow(){
		iap.BuyRemoveAds ();
		// The flag is checked straight after the purchase call, so the button hides here only if
		// the purchase saved it before returning.
		if(PlayerPrefs.GetInt("RemoveAds") == 1){
			RemoveAdsButton.gameObject.SetActive(false);	
		}
	}

	public void CoinsPurchase(){
		Debug.Log ("CountValue"+ Count);
		// Count flips between 0 and 1, so each click toggles the coin image; other values change
		// nothing.
		if (Count==0) {
			CoinsImageOnOff.gameObject.SetActive(true);
			Count++;
		
				} else if (Count == 1) {
			CoinsImageOnOff.gameObject.SetActive(false);
			Count--;
				}
	}

	public void BuyCoins50(){
		iap.Buy50Coins ();
	}

	public void BuyCoins100(){
		iap.Buy100Coins ();
	}

	public void BuyCoins150(){
		iap.Buy150Coins ();
	}

	public void BuyCoins200(){
		iap.Buy200Coins ();
	}

	public void BuyCoins250(){
		iap.Buy250Coins ();
	}
}
