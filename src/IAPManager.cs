using UnityEngine;

/// <summary>
/// Asks the store for each product; only a paid answer grants it.
/// </summary>
public class IAPManager : MonoBehaviour {

	public void BuyRemoveAds(){
		if (Store.Purchase ("remove_ads")) {
			PlayerPrefs.SetInt ("RemoveAds", 1);
		}
	}

	public void Buy50Coins(){
		BuyCoins (50);
	}

	public void Buy100Coins(){
		BuyCoins (100);
	}

	public void Buy150Coins(){
		BuyCoins (150);
	}

	public void Buy200Coins(){
		BuyCoins (200);
	}

	public void Buy250Coins(){
		BuyCoins (250);
	}

	public void BuyAllVehicles(){
		if (Store.Purchase ("all_vehicles")) {
			PlayerPrefs.SetInt ("Buy_All_Vehicles", 1);
		}
	}

	/// <summary>
	/// A coin pack adds to "BusTotalCoins", the balance the main menu shows.
	/// </summary>
	void BuyCoins(int count){
		if (Store.Purchase ("coins_" + count)) {
			PlayerPrefs.SetInt ("BusTotalCoins", PlayerPrefs.GetInt ("BusTotalCoins") + count);
		}
	}
}
